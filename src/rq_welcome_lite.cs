/// <summary>
/// Request tagged RQ_WELCOME_LITE; it has the rq_welcome layout cut down to its three bytes, os,
/// major and minor.
/// </summary>
public class rq_welcome_lite : XProtocol {
	public byte os;
	public byte major;
	public byte minor;

	public rq_welcome_lite() {
		m_Protocol	= PROTOCOL.RQ_WELCOME_LITE;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref os);
		Sync(ref major);
		Sync(ref minor);
		SyncEnd(false);
	}
}
