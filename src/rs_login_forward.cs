/// <summary>
/// Response tagged RS_LOGIN_FORWARD; Sync handles ip as a uint and then the ushort port.
/// </summary>
public class rs_login_forward : XProtocol {
	public uint		ip;
	public ushort	port;

	public rs_login_forward() {
		m_Protocol	= PROTOCOL.RS_LOGIN_FORWARD;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ip);
		Sync(ref port);
		SyncEnd(false);
	}
}
