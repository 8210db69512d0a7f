/// <summary>
/// Message tagged VIKING_SERVER_1_0 that has no fields; Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class viking_server_1_0 : XProtocol {
	public viking_server_1_0() {
		m_Protocol	= PROTOCOL.VIKING_SERVER_1_0;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
