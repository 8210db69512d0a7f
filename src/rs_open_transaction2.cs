/// <summary>
/// Response tagged RS_OPEN_TRANSACTION2, with the same single long receiverid layout as
/// rq_open_transaction2.
/// </summary>
public class rs_open_transaction2 : XProtocol {
	public long		receiverid;

	public rs_open_transaction2() {
		m_Protocol	= PROTOCOL.RS_OPEN_TRANSACTION2;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		SyncEnd(false);
	}
}
