/// <summary>
/// Payload-free request.
/// </summary>
public class rq_sent_heart_list : XProtocol {
	public rq_sent_heart_list() {
		m_Protocol	= 18214;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
