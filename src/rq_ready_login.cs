/// <summary>
/// Request tagged RQ_READY_LOGIN; Sync handles the nickname string and then the byte reqfullinfo.
/// </summary>
public class rq_ready_login : XProtocol {
	public string nickname;
	public byte reqfullinfo;

	public rq_ready_login() {
		m_Protocol	= PROTOCOL.RQ_READY_LOGIN;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref nickname);
		Sync(ref reqfullinfo);
		SyncEnd(false);
	}
}
