/// <summary>
/// Request tagged RQ_CONFIRM_INAPP_GOOGLE; Sync handles market, marketpid, tranid, receipt and
/// signature in that order, with one call per field.
/// </summary>
public class rq_confirm_inapp_google : XProtocol {
	public sbyte	market;
	public string	marketpid;
	public int		tranid;
	public string	receipt;
	public string	signature;

	public rq_confirm_inapp_google() {
		m_Protocol	= PROTOCOL.RQ_CONFIRM_INAPP_GOOGLE;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref market);
		Sync(ref marketpid);
		Sync(ref tranid);
		Sync(ref receipt);
		Sync(ref signature);
		SyncEnd(false);
	}
}
