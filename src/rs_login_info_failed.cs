/// <summary>
/// Single signed result byte.
/// </summary>
public class rs_login_info_failed : XProtocol {
	public sbyte	result;

	public rs_login_info_failed() {
		m_Protocol	= 16416;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		SyncEnd(false);
	}
}
