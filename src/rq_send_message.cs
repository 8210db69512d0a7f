/// <summary>
/// receiverid then the message string.
/// </summary>
public class rq_send_message : XProtocol {
	public long	receiverid;
	public string message;
	
	public rq_send_message() {
		m_Protocol	= 18218;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		Sync(ref message);
		SyncEnd(false);
	}
}
