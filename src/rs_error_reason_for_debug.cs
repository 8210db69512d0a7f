/// <summary>
/// Response tagged RS_ERROR_REASON_FOR_DEBUG; Sync handles the file string, the uint line and then
/// the reason string.
/// </summary>
public class rs_error_reason_for_debug : XProtocol {
	public string	file;
	public uint		line;
	public string	reason;

	public rs_error_reason_for_debug() {
		m_Protocol	= PROTOCOL.RS_ERROR_REASON_FOR_DEBUG;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref file);
		Sync(ref line);
		Sync(ref reason);
		SyncEnd(false);
	}
}
