/// <summary>
/// receiverid then a schooltype byte.
/// </summary>
public class rq_send_heart_notfriend : XProtocol {
	public long	receiverid;
	public byte schooltype;
	
	public rq_send_heart_notfriend() {
		m_Protocol	= 18209;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref receiverid);
		Sync(ref schooltype);
		SyncEnd(false);
	}
}
