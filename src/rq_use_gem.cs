/// <summary>
/// Request tagged RQ_USE_GEM with the same single-int amount layout as the other rq_use_ requests.
/// </summary>
public class rq_use_gem : XProtocol {
	public int amount;

	public rq_use_gem() {
		m_Protocol	= PROTOCOL.RQ_USE_GEM;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref amount);
		SyncEnd(false);
	}
}
