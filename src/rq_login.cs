/// <summary>
/// Request tagged RQ_LOGIN; Sync handles userkey and NickName, then each passcode element and each
/// key element in turn, so the caller must assign both arrays before calling Sync.
/// </summary>
public class rq_login : XProtocol {
	public long		userkey;
	public string	NickName;
	public sbyte[]	passcode;
	public ushort[]	key;

	public rq_login() {
		m_Protocol	= PROTOCOL.RQ_LOGIN;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userkey);
		Sync(ref NickName);
		for (int i = 0; i < passcode.Length; ++i) {
			Sync(ref passcode[i]);
		}
		for (int i = 0; i < key.Length; ++i) {
			Sync(ref key[i]);
		}
		SyncEnd(false);
	}
}
