/// <summary>
/// Response tagged RS_OPEN_TRANSACTION; Sync handles the byte result and the int tranid, then the
/// itemcode and marketpid strings.
/// </summary>
public class rs_open_transaction : XProtocol {
	public byte		result;
	public int		tranid;
	public string	itemcode;
	public string	marketpid;

	public rs_open_transaction() {
		m_Protocol	= PROTOCOL.RS_OPEN_TRANSACTION;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref tranid);
		Sync(ref itemcode);
		Sync(ref marketpid);
		SyncEnd(false);
	}
}
