/// <summary>
/// Play history query; empty body.
/// </summary>
public class rq_play_history : XProtocol
{
    public rq_play_history() { 
		m_Protocol = 23063;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
