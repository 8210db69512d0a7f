/// <summary>
/// Acknowledges the last-week rank; empty body.
/// </summary>
public class rq_confirm_last_week_rank : XProtocol
{
    public rq_confirm_last_week_rank() { 
		m_Protocol = 23051;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
