/// <summary>
/// Request tagged RQ_GET_HEART_MSGCOUNT that has no fields; Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_get_heart_msgcount : XProtocol {
	public rq_get_heart_msgcount() {
		m_Protocol	= PROTOCOL.RQ_GET_HEART_MSGCOUNT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
