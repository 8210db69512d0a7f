/// <summary>
/// Relay cost query; empty body.
/// </summary>
public class rq_get_relaycost : XProtocol
{
    public rq_get_relaycost() { 
		m_Protocol = 23061;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
