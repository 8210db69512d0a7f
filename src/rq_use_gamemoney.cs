/// <summary>
/// Request tagged RQ_USE_GAMEMONEY whose Sync handles a single int, amount.
/// </summary>
public class rq_use_gamemoney : XProtocol {
	public int	amount;

	public rq_use_gamemoney() {
		m_Protocol	= PROTOCOL.RQ_USE_GAMEMONEY;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref amount);
		SyncEnd(false);
	}
}
