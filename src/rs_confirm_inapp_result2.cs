/// <summary>
/// Response tagged RS_CONFIRM_INAPP_RESULT2; Sync handles the long receiverid and then the nickname
/// string.
/// </summary>
public class rs_confirm_inapp_result2 : XProtocol {
	public long		receiverid;
	public string	nickname;

	public rs_confirm_inapp_result2() {
		m_Protocol	= PROTOCOL.RS_CONFIRM_INAPP_RESULT2;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		Sync(ref nickname);
		SyncEnd(false);
	}
}
