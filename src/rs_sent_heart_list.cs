/*
 * Response tagged RS_SENT_HEART_LIST; Sync handles two lists, receiverid of longs and then
 * remainsec of ints, each synced as a whole list.
 */
using System.Collections.Generic;

public class rs_sent_heart_list : XProtocol {
	public List<long> receiverid;
	public List<int> remainsec;

	public rs_sent_heart_list() {
		m_Protocol	= PROTOCOL.RS_SENT_HEART_LIST;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		Sync(ref remainsec);
		SyncEnd(false);
	}
}
