/// <summary>
/// Reply pairing a receiver id with that user's nickname.
/// </summary>
public class rs_confirm_inapp_result2 : XProtocol {
	public long		receiverid;
	public string	nickname;

	public rs_confirm_inapp_result2() {
		m_Protocol	= -20202;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		Sync(ref nickname);
		SyncEnd(false);
	}
}
