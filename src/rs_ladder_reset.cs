/// <summary>
/// Ladder reset notice with no fields.
/// </summary>
public class rs_ladder_reset : XProtocol
{
    public rs_ladder_reset() { 
		m_Protocol = 23055;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
