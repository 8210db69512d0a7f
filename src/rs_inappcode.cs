/// <summary>
/// Response tagged RS_INAPPCODE whose Sync handles a single string, inappcode.
/// </summary>
public class rs_inappcode : XProtocol {
	public string	inappcode;

	public rs_inappcode() {
		m_Protocol	= PROTOCOL.RS_INAPPCODE;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref inappcode);
		SyncEnd(false);
	}
}
