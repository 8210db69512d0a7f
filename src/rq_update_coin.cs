/// <summary>
/// Request tagged RQ_UPDATE_COIN; Sync handles the int coin followed by the int remainsec.
/// </summary>
public class rq_update_coin : XProtocol {
	public int coin;
	public int remainsec;

	public rq_update_coin() {
		m_Protocol	= PROTOCOL.RQ_UPDATE_COIN;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref coin);
		Sync(ref remainsec);
		SyncEnd(false);
	}
}
