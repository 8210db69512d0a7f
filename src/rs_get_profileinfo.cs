/// <summary>
/// Response tagged RS_GET_PROFILEINFO; Sync handles the rq_set_profileinfo fields, birthyear and
/// intromsg, preceded by the long userid.
/// </summary>
public class rs_get_profileinfo : XProtocol {
	public long userid;
	public byte birthyear;
	public string intromsg;

	public rs_get_profileinfo() {
		m_Protocol	= PROTOCOL.RS_GET_PROFILEINFO;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userid);
		Sync(ref birthyear);
		Sync(ref intromsg);
		SyncEnd(false);
	}
}
