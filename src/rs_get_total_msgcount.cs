/// <summary>
/// Response tagged RS_GET_TOTAL_MSGCOUNT; Sync handles two ushorts, heartcount and then msgcount,
/// so each is capped at 65535 by its type.
/// </summary>
public class rs_get_total_msgcount : XProtocol {
	public ushort	heartcount;
	public ushort	msgcount;

	public rs_get_total_msgcount() {
		m_Protocol	= PROTOCOL.RS_GET_TOTAL_MSGCOUNT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref heartcount);
		Sync(ref msgcount);
		SyncEnd(false);
	}
}
