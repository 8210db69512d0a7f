/// <summary>
/// Response tagged RS_UPDATE_HP; Sync handles the sbyte ok and then the int HP.
/// </summary>
public class rs_update_hp : XProtocol {
	public sbyte	ok;
	public int		HP;

	public rs_update_hp() {
		m_Protocol	= PROTOCOL.RS_UPDATE_HP;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref HP);
		SyncEnd(false);
	}
}
