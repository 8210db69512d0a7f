/// <summary>
/// Response tagged RS_AUTHORIZED_FAILED; Sync handles the sbyte code, then the strings msg and url.
/// </summary>
public class rs_authorized_failed : XProtocol {
	public sbyte	code;
	public string	msg;
	public string	url;

	public rs_authorized_failed() {
		m_Protocol	= PROTOCOL.RS_AUTHORIZED_FAILED;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref code);
		Sync(ref msg);
		Sync(ref url);
		SyncEnd(false);
	}
}
