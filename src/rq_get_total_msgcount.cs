/// <summary>
/// Payload-free request.
/// </summary>
public class rq_get_total_msgcount : XProtocol {
	public rq_get_total_msgcount() {
		m_Protocol	= 18201;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
