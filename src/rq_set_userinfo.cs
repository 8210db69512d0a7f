/// <summary>
/// Request tagged RQ_SET_USERINFO; Sync handles phoneno and then email, both as strings.
/// </summary>
public class rq_set_userinfo : XProtocol {
	public string phoneno;
	public string email;
	
	public rq_set_userinfo() {
		m_Protocol	= PROTOCOL.RQ_SET_USERINFO;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref phoneno);
		Sync(ref email);
		SyncEnd(false);
	}
}
