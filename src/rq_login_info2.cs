/// <summary>
/// Request tagged RQ_LOGIN_INFO2 with the rq_login_info layout plus a trailing hashkey. Sync
/// handles each key element, then userkey, nickname and hashkey, so key must be assigned first.
/// </summary>
public class rq_login_info2 : XProtocol {
	public ushort[]	key;
	public long		userkey;
	public string	nickname;
	public string	hashkey;

	public rq_login_info2() {
		m_Protocol	= PROTOCOL.RQ_LOGIN_INFO2;
	}
	public override void Sync()
	{
		SyncBegin(false);
		for (int i = 0; i < key.Length; ++i) {
			Sync(ref key[i]);
		}
		Sync(ref userkey);
		Sync(ref nickname);
		Sync(ref hashkey);
		SyncEnd(false);
	}
}
