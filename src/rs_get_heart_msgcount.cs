/// <summary>
/// Response tagged RS_GET_HEART_MSGCOUNT; Sync handles count as a ushort, so it can be at most
/// 65535.
/// </summary>
public class rs_get_heart_msgcount : XProtocol {
	public ushort	count;

	public rs_get_heart_msgcount() {
		m_Protocol	= PROTOCOL.RS_GET_HEART_MSGCOUNT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref count);
		SyncEnd(false);
	}
}
