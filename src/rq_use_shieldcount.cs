/// <summary>
/// Request tagged RQ_USE_SHIELDCOUNT whose Sync handles a single int, amount.
/// </summary>
public class rq_use_shieldcount : XProtocol {
	public int	amount;

	public rq_use_shieldcount() {
		m_Protocol	= PROTOCOL.RQ_USE_SHIELDCOUNT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref amount);
		SyncEnd(false);
	}
}
