/// <summary>
/// Tagged RQ_SCHOOL_SCORES. Sync passes two unsigned 32-bit fields, schoolid and then lasttime, so
/// swapping the calls changes the sequence.
/// </summary>
public class rq_school_scores : XProtocol
{
	#region PUBLIC INTERFACE
	public uint schoolid;
	public uint lasttime;
	#endregion

    public rq_school_scores()
    {
		m_Protocol = PROTOCOL.RQ_SCHOOL_SCORES;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref schoolid);
        Sync(ref lasttime);
        SyncEnd(false);
    }
}
