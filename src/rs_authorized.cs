/// <summary>
/// Response tagged RS_AUTHORIZED; Sync handles noticeurl and homeurl, then the bytes major and
/// minor, then imageurl and PatchUrl, in that order.
/// </summary>
public class rs_authorized : XProtocol {
	public string	noticeurl;
	public string	homeurl;
	public byte		major;
	public byte		minor;
	public string	imageurl;
	public string	PatchUrl;

	public rs_authorized() {
		m_Protocol	= PROTOCOL.RS_AUTHORIZED;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref noticeurl);
		Sync(ref homeurl);
		Sync(ref major);
		Sync(ref minor);
		Sync(ref imageurl);
		Sync(ref PatchUrl);
		SyncEnd(false);
	}
}
