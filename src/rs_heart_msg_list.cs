/*
 * Response tagged RS_HEART_MSG_LIST; Sync handles the byte order, then three separate lists,
 * msgid, senderid and messages, each synced as a whole list.
 */
using System.Collections.Generic;

public class rs_heart_msg_list : XProtocol {
	public byte				order;
	public List<ulong>		msgid;
	public List<long>		senderid;
	public List<string>		messages;

	public rs_heart_msg_list() {
		m_Protocol	= PROTOCOL.RS_HEART_MSG_LIST;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref order);
		Sync(ref msgid);
		Sync(ref senderid);
		Sync(ref messages);
		SyncEnd(false);
	}
}
