/// <summary>
/// Response tagged RS_FORCE_DISCONNECT whose Sync handles one byte, reason.
/// </summary>
public class rs_force_disconnect : XProtocol {
	public byte	reason;

	public rs_force_disconnect() {
		m_Protocol	= PROTOCOL.RS_FORCE_DISCONNECT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref reason);
		SyncEnd(false);
	}
}
