/// <summary>
/// Response tagged RS_INTERNAL_ERROR; Sync handles two shorts, code and then param.
/// </summary>
public class rs_internal_error : XProtocol {
	public short	code;
	public short	param;

	public rs_internal_error() {
		m_Protocol	= PROTOCOL.RS_INTERNAL_ERROR;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref code);
		Sync(ref param);
		SyncEnd(false);
	}
}
