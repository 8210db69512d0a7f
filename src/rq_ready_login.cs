/// <summary>
/// nickname then a one-byte reqfullinfo flag.
/// </summary>
public class rq_ready_login : XProtocol {
	public string nickname;
	public byte reqfullinfo;

	public rq_ready_login() {
		m_Protocol	= 16434;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref nickname);
		Sync(ref reqfullinfo);
		SyncEnd(false);
	}
}
