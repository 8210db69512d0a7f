/// <summary>
/// Response tagged RS_INGAME_START; Sync handles the int GroupID, then the uints Level, Exp and
/// LiveDay.
/// </summary>
public class rs_ingame_start : XProtocol {
	public int		GroupID;
	public uint		Level;
	public uint		Exp;
	public uint		LiveDay;

	public rs_ingame_start() {
		m_Protocol	= PROTOCOL.RS_INGAME_START;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref GroupID);
		Sync(ref Level);
		Sync(ref Exp);
		Sync(ref LiveDay);
		SyncEnd(false);
	}
}
