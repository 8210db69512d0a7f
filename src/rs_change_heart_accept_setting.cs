/// <summary>
/// Response tagged RS_CHANGE_HEART_ACCEPT_SETTING; Sync handles the sbyte result and then the same
/// sbyte isacceptcoin field that the request carries.
/// </summary>
public class rs_change_heart_accept_setting : XProtocol {
	public sbyte result;
	public sbyte isacceptcoin;

	public rs_change_heart_accept_setting() {
		m_Protocol	= PROTOCOL.RS_CHANGE_HEART_ACCEPT_SETTING;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref isacceptcoin);
		SyncEnd(false);
	}
}
