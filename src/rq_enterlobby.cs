/// <summary>
/// Request tagged RQ_ENTERLOBBY that has no fields, so Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_enterlobby : XProtocol {
	public rq_enterlobby() {
		m_Protocol	= PROTOCOL.RQ_ENTERLOBBY;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
