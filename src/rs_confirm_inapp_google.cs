/// <summary>
/// Response tagged RS_CONFIRM_INAPP_GOOGLE whose Sync handles the sbyte result followed by the
/// signeddata string.
/// </summary>
public class rs_confirm_inapp_google : XProtocol {
	public sbyte	result;
	public string	signeddata;

	public rs_confirm_inapp_google() {
		m_Protocol	= PROTOCOL.RS_CONFIRM_INAPP_GOOGLE;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref signeddata);
		SyncEnd(false);
	}
}
