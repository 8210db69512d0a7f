/// <summary>
/// Request tagged RQ_SERVER_OPEN; Sync handles the ushort gameid, ip as a uint, the ushort port and
/// the uint maxuser, in that order.
/// </summary>
public class rq_server_open : XProtocol {
	public ushort	gameid;
	public uint		ip;
	public ushort	port;
	public uint		maxuser;

	public rq_server_open() {
		m_Protocol	= PROTOCOL.RQ_SERVER_OPEN;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref gameid);
		Sync(ref ip);
		Sync(ref port);
		Sync(ref maxuser);
		SyncEnd(false);
	}
}
