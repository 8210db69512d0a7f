/// <summary>
/// Response tagged RS_SENT_HEART_LIST_BEGIN that has no fields; Sync calls only SyncBegin and
/// SyncEnd.
/// </summary>
public class rs_sent_heart_list_begin : XProtocol {
	
	public rs_sent_heart_list_begin() {
		m_Protocol	= PROTOCOL.RS_SENT_HEART_LIST_BEGIN;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
