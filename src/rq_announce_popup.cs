/// <summary>
/// Has no fields and is tagged RQ_ANNOUNCE_POPUP, so Sync calls only SyncBegin(false) and then
/// SyncEnd(false).
/// </summary>
public class rq_announce_popup : XProtocol
{
    public rq_announce_popup() { 
		m_Protocol = PROTOCOL.RQ_ANNOUNCE_POPUP;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
