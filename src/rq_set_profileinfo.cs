/// <summary>
/// Request tagged RQ_SET_PROFILEINFO; Sync handles birthyear, held in one byte with a range of 0 to
/// 255, and then the intromsg string.
/// </summary>
public class rq_set_profileinfo : XProtocol {
	public byte	birthyear;
	public string intromsg;

	public rq_set_profileinfo() {
		m_Protocol	= PROTOCOL.RQ_SET_PROFILEINFO;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref birthyear);
		Sync(ref intromsg);
		SyncEnd(false);
	}
}
