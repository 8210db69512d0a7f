/// <summary>
/// Response tagged RS_UPDATE_LUCKY; Sync handles the sbyte ok followed by the int lucky.
/// </summary>
public class rs_update_lucky : XProtocol {
	public sbyte	ok;
	public int		lucky;

	public rs_update_lucky() {
		m_Protocol	= PROTOCOL.RS_UPDATE_LUCKY;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref lucky);
		SyncEnd(false);
	}
}
