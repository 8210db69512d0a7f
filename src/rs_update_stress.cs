/// <summary>
/// Response tagged RS_UPDATE_STRESS; Sync handles the sbyte ok followed by the int stress.
/// </summary>
public class rs_update_stress : XProtocol {
	public sbyte	ok;
	public int		stress;

	public rs_update_stress() {
		m_Protocol	= PROTOCOL.RS_UPDATE_STRESS;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref stress);
		SyncEnd(false);
	}
}
