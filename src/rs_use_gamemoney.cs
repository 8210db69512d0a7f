/// <summary>
/// Response tagged RS_USE_GAMEMONEY; Sync handles the sbyte ok followed by the int gamemoney.
/// </summary>
public class rs_use_gamemoney : XProtocol {
	public sbyte	ok;
	public int		gamemoney;

	public rs_use_gamemoney() {
		m_Protocol	= PROTOCOL.RS_USE_GAMEMONEY;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref gamemoney);
		SyncEnd(false);
	}
}
