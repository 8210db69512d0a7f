/// <summary>
/// Has no fields and is tagged RS_LADDER_RESET, so Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rs_ladder_reset : XProtocol
{
    public rs_ladder_reset() { 
		m_Protocol = PROTOCOL.RS_LADDER_RESET;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
