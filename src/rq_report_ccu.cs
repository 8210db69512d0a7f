/// <summary>
/// Request tagged RQ_REPORT_CCU whose Sync handles a single uint, ccu.
/// </summary>
public class rq_report_ccu : XProtocol {
	public uint	ccu;

	public rq_report_ccu() {
		m_Protocol	= PROTOCOL.RQ_REPORT_CCU;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ccu);
		SyncEnd(false);
	}
}
