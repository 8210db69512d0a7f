/// <summary>
/// Request tagged RQ_SEND_HEART_NOTFRIEND with the rq_send_heart layout, except that Sync also
/// handles the byte schooltype after receiverid.
/// </summary>
public class rq_send_heart_notfriend : XProtocol {
	public long	receiverid;
	public byte schooltype;
	
	public rq_send_heart_notfriend() {
		m_Protocol	= PROTOCOL.RQ_SEND_HEART_NOTFRIEND;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		Sync(ref schooltype);
		SyncEnd(false);
	}
}
