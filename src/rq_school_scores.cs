/// <summary>
/// School score query with a lasttime cursor.
/// </summary>
public class rq_school_scores : XProtocol
{
	#region PUBLIC INTERFACE
	public uint schoolid;
	public uint lasttime;
	#endregion

    public rq_school_scores()
    {
		m_Protocol = 23120;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref schoolid);
        Sync(ref lasttime);
        SyncEnd(false);
    }
}
