/// <summary>
/// Has no fields and is tagged RQ_LADDER_LAST_WEEK_RANK, so Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_ladder_last_week_rank : XProtocol
{
    public rq_ladder_last_week_rank() { 
		m_Protocol = PROTOCOL.RQ_LADDER_LAST_WEEK_RANK;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
