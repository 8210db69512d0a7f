/// <summary>
/// Tagged RS_SCHOOL_SCORE. Sync passes schoolid as an unsigned 32-bit value and then aggscore as an
/// unsigned 64-bit value.
/// </summary>
public class rs_school_score : XProtocol
{
	#region PUBLIC INTERFACE
	public uint schoolid;
	public ulong aggscore;
	#endregion

    public rs_school_score()
    {
		m_Protocol = PROTOCOL.RS_SCHOOL_SCORE;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref schoolid);
        Sync(ref aggscore);
        SyncEnd(false);
    }
}
