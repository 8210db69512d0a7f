/// <summary>
/// Payload-free marker before the sent-heart list entries.
/// </summary>
public class rs_sent_heart_list_begin : XProtocol {
	
	public rs_sent_heart_list_begin() {
		m_Protocol	= 18215;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}
