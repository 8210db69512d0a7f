/// <summary>
/// Response tagged RS_ADMIN_COMMAND whose Sync handles a single string, response.
/// </summary>
public class rs_admin_command : XProtocol {
	public string	response;

	public rs_admin_command() {
		m_Protocol	= PROTOCOL.RS_ADMIN_COMMAND;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref response);
		SyncEnd(false);
	}
}
