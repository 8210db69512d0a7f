/// <summary>
/// Response tagged RS_LOGIN_INFO_OK; Sync handles the 32 preallocated passcode elements one by one
/// before newuser, even though newuser is declared first.
/// </summary>
public class rs_login_info_ok : XProtocol {
	public byte		newuser;
	public sbyte[]	passcode = new sbyte[32];

	public rs_login_info_ok() {
		m_Protocol	= PROTOCOL.RS_LOGIN_INFO_OK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		for (int i = 0; i < passcode.Length; ++i) {
			Sync(ref passcode[i]);
		}
		Sync(ref newuser);
		SyncEnd(false);
	}
}
