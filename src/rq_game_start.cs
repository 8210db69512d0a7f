/// <summary>
/// Tagged RQ_GAME_START. Sync passes only SelectStageID, an unsigned 32-bit value.
/// </summary>
public class rq_game_start : XProtocol
{
	public uint SelectStageID;

    public rq_game_start() { 
		m_Protocol = PROTOCOL.RQ_GAME_START;		
    }

    public override void Sync()
    {
        SyncBegin(false);
		Sync(ref SelectStageID);
        SyncEnd(false);
    }
}
