/// <summary>
/// Request tagged RQ_LOGIN_KAKAO; Sync handles userkey, then each element of the passcode array,
/// which the caller must assign, then access_token, sdk_ver and the sbyte pushenabled.
/// </summary>
public class rq_login_kakao : XProtocol {
	public long		userkey;
	public sbyte[]	passcode;
	public string	access_token;
	public string	sdk_ver;
	public sbyte	pushenabled;

	public rq_login_kakao() {
		m_Protocol	= PROTOCOL.RQ_LOGIN_KAKAO;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userkey);
		for (int i = 0; i < passcode.Length; ++i) {
			Sync(ref passcode[i]);
		}
		Sync(ref access_token);
		Sync(ref sdk_ver);
		Sync(ref pushenabled);
		SyncEnd(false);
	}
}
