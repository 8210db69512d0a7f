/// <summary>
/// Request tagged RQ_SENT_HEART_LIST that has no fields; Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_sent_heart_list : XProtocol {
	public rq_sent_heart_list() {
		m_Protocol	= PROTOCOL.RQ_SENT_HEART_LIST;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
