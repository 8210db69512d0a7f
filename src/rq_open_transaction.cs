/// <summary>
/// Request tagged RQ_OPEN_TRANSACTION; Sync handles the sbyte market followed by the itemcode
/// string.
/// </summary>
public class rq_open_transaction : XProtocol {
	public sbyte	market;
	public string	itemcode;

	public rq_open_transaction() {
		m_Protocol	= PROTOCOL.RQ_OPEN_TRANSACTION;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref market);
		Sync(ref itemcode);
		SyncEnd(false);
	}
}
