/// <summary>
/// Payload-free request.
/// </summary>
public class rq_get_heart_msgcount : XProtocol {
	public rq_get_heart_msgcount() {
		m_Protocol	= 18203;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
