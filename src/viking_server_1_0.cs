/// <summary>
/// Payload-free message using code 256.
/// </summary>
public class viking_server_1_0 : XProtocol {
	public viking_server_1_0() {
		m_Protocol	= 256;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
