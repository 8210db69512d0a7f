/// <summary>
/// Request tagged RQ_USE_STARCOUNT whose Sync handles a single int, amount.
/// </summary>
public class rq_use_starcount : XProtocol {
	public int	amount;

	public rq_use_starcount() {
		m_Protocol	= PROTOCOL.RQ_USE_STARCOUNT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref amount);
		SyncEnd(false);
	}
}
