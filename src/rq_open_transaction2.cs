/// <summary>
/// Request tagged RQ_OPEN_TRANSACTION2 whose Sync handles only the long receiverid.
/// </summary>
public class rq_open_transaction2 : XProtocol {
	public long		receiverid;

	public rq_open_transaction2() {
		m_Protocol	= PROTOCOL.RQ_OPEN_TRANSACTION2;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		SyncEnd(false);
	}
}
