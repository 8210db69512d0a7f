/// <summary>
/// Response tagged RS_LOGIN_INFO_FAILED whose Sync handles one sbyte, result.
/// </summary>
public class rs_login_info_failed : XProtocol {
	public sbyte	result;

	public rs_login_info_failed() {
		m_Protocol	= PROTOCOL.RS_LOGIN_INFO_FAILED;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		SyncEnd(false);
	}
}
