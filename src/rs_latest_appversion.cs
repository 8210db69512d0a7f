/// <summary>
/// Response tagged RS_LATEST_APPVERSION; Sync handles major, minor and buildno as sbytes, with a
/// range of -128 to 127, unlike the byte fields of the requests.
/// </summary>
public class rs_latest_appversion : XProtocol {
	public sbyte	major;
	public sbyte	minor;
	public sbyte	buildno;

	public rs_latest_appversion() {
		m_Protocol	= PROTOCOL.RS_LATEST_APPVERSION;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref major);
		Sync(ref minor);
		Sync(ref buildno);
		SyncEnd(false);
	}
}
