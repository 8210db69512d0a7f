/// <summary>
/// Has no fields and is tagged RQ_GET_RELAYCOST, so Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_get_relaycost : XProtocol
{
    public rq_get_relaycost() { 
		m_Protocol = PROTOCOL.RQ_GET_RELAYCOST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
