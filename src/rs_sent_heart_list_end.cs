/// <summary>
/// Response tagged RS_SENT_HEART_LIST_END that has no fields; Sync calls only SyncBegin and
/// SyncEnd.
/// </summary>
public class rs_sent_heart_list_end : XProtocol {
	
	public rs_sent_heart_list_end() {
		m_Protocol	= PROTOCOL.RS_SENT_HEART_LIST_END;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
