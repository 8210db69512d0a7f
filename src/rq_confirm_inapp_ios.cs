/*
 * Request tagged RQ_CONFIRM_INAPP_IOS; Sync handles marketpid, then tranid, then a receipt held as
 * a List<byte>, which needs the using directive above.
 */
using System.Collections.Generic;

public class rq_confirm_inapp_ios : XProtocol {
	public string		marketpid;
	public int			tranid;
	public List<byte>	receipt;

	public rq_confirm_inapp_ios() {
		m_Protocol	= PROTOCOL.RQ_CONFIRM_INAPP_IOS;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref marketpid);
		Sync(ref tranid);
		Sync(ref receipt);
		SyncEnd(false);
	}
}
