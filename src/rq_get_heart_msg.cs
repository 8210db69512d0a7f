/// <summary>
/// Request tagged RQ_GET_HEART_MSG whose Sync handles a single ulong, lastMsgId.
/// </summary>
public class rq_get_heart_msg : XProtocol {
	public ulong	lastMsgId;
	
	public rq_get_heart_msg() {
		m_Protocol	= PROTOCOL.RQ_GET_HEART_MSG;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref lastMsgId);
		SyncEnd(false);
	}
}
