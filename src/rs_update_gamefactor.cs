/// <summary>
/// Response tagged RS_UPDATE_GAMEFACTOR; Sync handles the sbyte ok, then five ints in order:
/// cristalcount, gamemoney, HP, Stress and Lucky.
/// </summary>
public class rs_update_gamefactor : XProtocol {
	public sbyte	ok;
	public int		cristalcount;
	public int		gamemoney;
	public int		HP;
	public int		Stress;
	public int		Lucky;

	public rs_update_gamefactor() {
		m_Protocol	= PROTOCOL.RS_UPDATE_GAMEFACTOR;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref cristalcount);
		Sync(ref gamemoney);
		Sync(ref HP);
		Sync(ref Stress);
		Sync(ref Lucky);
		SyncEnd(false);
	}
}
