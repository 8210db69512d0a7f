/// <summary>
/// Request tagged RQ_WELCOME2 whose Sync handles two uints, apkcrc and then apkxorcrc.
/// </summary>
public class rq_welcome2 : XProtocol {
	public uint apkcrc;
	public uint apkxorcrc;

	public rq_welcome2() {
		m_Protocol	= PROTOCOL.RQ_WELCOME2;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref apkcrc);
		Sync(ref apkxorcrc);
		SyncEnd(false);
	}
}
