/// <summary>
/// Tagged RS_LADDER_RESET_REMAIN_SEC. Sync passes remainsec, a signed 32-bit int, as its only
/// field.
/// </summary>
public class rs_ladder_reset_remain_sec : XProtocol
{
	public int remainsec;

    public rs_ladder_reset_remain_sec() { 
		m_Protocol = PROTOCOL.RS_LADDER_RESET_REMAIN_SEC;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref remainsec);
        SyncEnd(false);
    }
}
