/// <summary>
/// ok byte then the HP value.
/// </summary>
public class rs_update_hp : XProtocol {
	public sbyte	ok;
	public int		HP;

	public rs_update_hp() {
		m_Protocol	= 18223;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref HP);
		SyncEnd(false);
	}
}
