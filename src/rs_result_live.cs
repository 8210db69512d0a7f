/// <summary>
/// Response tagged RS_RESULT_LIVE; Sync handles ok and LiveDay as sbytes, then the int NextGroupID.
/// </summary>
public class rs_result_live : XProtocol {
	public sbyte	ok;
	public sbyte	LiveDay;
	public int		NextGroupID;

	public rs_result_live() {
		m_Protocol	= PROTOCOL.RS_RESULT_LIVE;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref LiveDay);
		Sync(ref NextGroupID);
		SyncEnd(false);
	}
}
