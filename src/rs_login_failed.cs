/// <summary>
/// Response tagged RS_LOGIN_FAILED whose Sync handles one sbyte, reason.
/// </summary>
public class rs_login_failed : XProtocol {
	public sbyte	reason;

	public rs_login_failed() {
		m_Protocol	= PROTOCOL.RS_LOGIN_FAILED;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref reason);
		SyncEnd(false);
	}
}
