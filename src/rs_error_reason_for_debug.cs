public class rs_error_reason_for_debug : XProtocol {
	public string	file;
	public uint		line;
	public string	reason;

	public rs_error_reason_for_debug() {
		m_Protocol	= 11265;
	}
	/// <summary>
	/// Fields go file, line, reason; line is an unsigned 32-bit value.
	/// </summary>
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref file);
		Sync(ref line);
		Sync(ref reason);
		SyncEnd(false);
	}
}
