/// <summary>
/// Response tagged RS_UPDATE_GEM; Sync handles the sbyte ok and then the int gem.
/// </summary>
public class rs_update_gem : XProtocol {
	public sbyte	ok;
	public int		gem;

	public rs_update_gem() {
		m_Protocol	= PROTOCOL.RS_UPDATE_GEM;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref gem);
		SyncEnd(false);
	}
}
