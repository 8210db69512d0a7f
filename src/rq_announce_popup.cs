/// <summary>
/// Popup request with an empty body; only the identifier is sent.
/// </summary>
public class rq_announce_popup : XProtocol
{
    public rq_announce_popup() { 
		m_Protocol = 19715;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
