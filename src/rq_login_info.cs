/// <summary>
/// Request tagged RQ_LOGIN_INFO; Sync walks the key array one element at a time, then handles
/// userkey and nickname. The caller must assign key first.
/// </summary>
public class rq_login_info : XProtocol {
	public ushort[]	key;
	public long		userkey;
	public string	nickname;

	public rq_login_info() {
		m_Protocol	= PROTOCOL.RQ_LOGIN_INFO;
	}
	public override void Sync()
	{
		SyncBegin(false);
		for (int i = 0; i < key.Length; ++i) {
			Sync(ref key[i]);
		}
		Sync(ref userkey);
		Sync(ref nickname);
		SyncEnd(false);
	}
}
