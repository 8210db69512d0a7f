/// <summary>
/// Request tagged RQ_SET_PROFILEURL whose Sync handles a single string, profileurl.
/// </summary>
public class rq_set_profileurl : XProtocol {
	public string profileurl;

	public rq_set_profileurl() {
		m_Protocol	= PROTOCOL.RQ_SET_PROFILEURL;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref profileurl);
		SyncEnd(false);
	}
}
