/// <summary>
/// Request tagged RQ_GET_MSG_LIST; Sync handles lastMsgId, which here is a 32-bit uint.
/// </summary>
public class rq_get_msg_list : XProtocol {
	public uint	lastMsgId;

	public rq_get_msg_list() {
		m_Protocol	= PROTOCOL.RQ_GET_MSG_LIST;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref lastMsgId);
		SyncEnd(false);
	}
}
