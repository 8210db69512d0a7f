/// <summary>
/// Request tagged RQ_SEND_HEART whose Sync handles one long, receiverid.
/// </summary>
public class rq_send_heart : XProtocol {
	public long	receiverid;

	public rq_send_heart() {
		m_Protocol	= PROTOCOL.RQ_SEND_HEART;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		SyncEnd(false);
	}
}
