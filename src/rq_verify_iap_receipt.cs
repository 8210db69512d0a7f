/// <summary>
/// Request tagged RQ_VERIFY_IAP_RECEIPT; Sync handles marketpid, tranid, receipt and receiverid in
/// that order. Unlike rq_confirm_inapp_google, it has no market or signature field.
/// </summary>
public class rq_verify_iap_receipt : XProtocol {
	public string	marketpid;
	public int		tranid;
	public string	receipt;
	public long		receiverid;

	public rq_verify_iap_receipt() {
		m_Protocol	= PROTOCOL.RQ_VERIFY_IAP_RECEIPT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref marketpid);
		Sync(ref tranid);
		Sync(ref receipt);
		Sync(ref receiverid);
		SyncEnd(false);
	}
}
