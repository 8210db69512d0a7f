/// <summary>
/// Has no fields and is tagged RQ_PLAY_HISTORY, so Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_play_history : XProtocol
{
    public rq_play_history() { 
		m_Protocol = PROTOCOL.RQ_PLAY_HISTORY;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
