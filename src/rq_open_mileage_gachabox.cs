/// <summary>
/// Has no fields and is tagged RQ_OPEN_MILEAGE_GACHABOX, so Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_open_mileage_gachabox : XProtocol
{
    public rq_open_mileage_gachabox() { 
		m_Protocol = PROTOCOL.RQ_OPEN_MILEAGE_GACHABOX;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
