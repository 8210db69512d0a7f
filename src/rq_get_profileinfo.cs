/// <summary>
/// Request tagged RQ_GET_PROFILEINFO; Sync handles the long userid followed by the byte isfriend.
/// </summary>
public class rq_get_profileinfo : XProtocol {
	public long userid;
	public byte isfriend;

	public rq_get_profileinfo() {
		m_Protocol	= PROTOCOL.RQ_GET_PROFILEINFO;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userid);
		Sync(ref isfriend);
		SyncEnd(false);
	}
}
