/// <summary>
/// Request tagged RQ_CLOSE_TRANSACTION; Sync handles the int tranid first and then the sbyte
/// resultcode, in that order.
/// </summary>
public class rq_close_transaction : XProtocol {
	public int		tranid;
	public sbyte	resultcode;

	public rq_close_transaction() {
		m_Protocol	= PROTOCOL.RQ_CLOSE_TRANSACTION;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref tranid);
		Sync(ref resultcode);
		SyncEnd(false);
	}
}
