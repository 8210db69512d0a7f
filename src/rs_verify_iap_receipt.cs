/// <summary>
/// Response tagged RS_VERIFY_IAP_RECEIPT; Sync handles an int result, marketpid, tranid, the sbyte
/// market, receipt, marketorderid and receiverid. These are the request's fields, with market and
/// marketorderid added among them.
/// </summary>
public class rs_verify_iap_receipt : XProtocol {
	public int		result;
	public string	marketpid;
	public int		tranid;
	public sbyte	market;
	public string	receipt;
	public string	marketorderid;
	public long		receiverid;

	public rs_verify_iap_receipt() {
		m_Protocol	= PROTOCOL.RS_VERIFY_IAP_RECEIPT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref marketpid);
		Sync(ref tranid);
		Sync(ref market);
		Sync(ref receipt);
		Sync(ref marketorderid);
		Sync(ref receiverid);
		SyncEnd(false);
	}
}
