/// <summary>
/// Request tagged RQ_ADMIN_COMMAND that carries one field, the command string, and its Sync handles
/// only that field.
/// </summary>
public class rq_admin_command : XProtocol {
	public string	command;

	public rq_admin_command() {
		m_Protocol	= PROTOCOL.RQ_ADMIN_COMMAND;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref command);
		SyncEnd(false);
	}
}
