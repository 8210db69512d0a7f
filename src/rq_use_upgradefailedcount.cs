/// <summary>
/// Request tagged RQ_USE_UPGRADEFAILEDCOUNT; it shares the single-int amount layout of the other
/// rq_use_ requests.
/// </summary>
public class rq_use_upgradefailedcount : XProtocol {
	public int	amount;

	public rq_use_upgradefailedcount() {
		m_Protocol	= PROTOCOL.RQ_USE_UPGRADEFAILEDCOUNT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref amount);
		SyncEnd(false);
	}
}
