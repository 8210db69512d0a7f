/// <summary>
/// Request tagged RQ_USE_CRAFTPOINT whose Sync handles a single int, amount.
/// </summary>
public class rq_use_craftpoint : XProtocol {
	public int amount;

	public rq_use_craftpoint() {
		m_Protocol	= PROTOCOL.RQ_USE_CRAFTPOINT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref amount);
		SyncEnd(false);
	}
}
