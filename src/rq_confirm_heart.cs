/// <summary>
/// Request tagged RQ_CONFIRM_HEART whose Sync handles one ulong, msgid, and nothing else.
/// </summary>
public class rq_confirm_heart : XProtocol {
	public ulong	msgid;

	public rq_confirm_heart() {
		m_Protocol	= PROTOCOL.RQ_CONFIRM_HEART;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref msgid);
		SyncEnd(false);
	}
}
