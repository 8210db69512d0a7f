/// <summary>
/// Request tagged RQ_RESET_RANK_CHECK that has no fields; Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_reset_rank_check : XProtocol {
	public rq_reset_rank_check() {
		m_Protocol	= PROTOCOL.RQ_RESET_RANK_CHECK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
