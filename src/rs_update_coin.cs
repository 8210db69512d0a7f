/// <summary>
/// Response tagged RS_UPDATE_COIN whose Sync handles a single int, coin.
/// </summary>
public class rs_update_coin : XProtocol {
	public int coin;

	public rs_update_coin() {
		m_Protocol	= PROTOCOL.RS_UPDATE_COIN;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref coin);
		SyncEnd(false);
	}
}
