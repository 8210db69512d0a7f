/// <summary>
/// Response tagged RS_SEND_HEART; Sync handles the sbyte result followed by the long receiverid.
/// </summary>
public class rs_send_heart : XProtocol {
	public sbyte	result;
	public long		receiverid;

	public rs_send_heart() {
		m_Protocol	= PROTOCOL.RS_SEND_HEART;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref receiverid);
		SyncEnd(false);
	}
}
