/// <summary>
/// Request tagged RQ_SEND_MESSAGE; Sync handles the long receiverid and then the message string.
/// </summary>
public class rq_send_message : XProtocol {
	public long	receiverid;
	public string message;
	
	public rq_send_message() {
		m_Protocol	= PROTOCOL.RQ_SEND_MESSAGE;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		Sync(ref message);
		SyncEnd(false);
	}
}
