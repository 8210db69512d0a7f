/// <summary>
/// Request tagged RQ_GET_TOTAL_MSGCOUNT that has no fields; Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_get_total_msgcount : XProtocol {
	public rq_get_total_msgcount() {
		m_Protocol	= PROTOCOL.RQ_GET_TOTAL_MSGCOUNT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
