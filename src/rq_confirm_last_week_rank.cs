/// <summary>
/// Has no fields and is tagged RQ_CONFIRM_LAST_WEEK_RANK, so Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_confirm_last_week_rank : XProtocol
{
    public rq_confirm_last_week_rank() { 
		m_Protocol = PROTOCOL.RQ_CONFIRM_LAST_WEEK_RANK;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
