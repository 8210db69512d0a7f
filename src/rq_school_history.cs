/// <summary>
/// School history query by id.
/// </summary>
public class rq_school_history : XProtocol
{
	#region PUBLIC INTERFACE
	public uint schoolid;
	#endregion

    public rq_school_history()
    {
		m_Protocol = 23128;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref schoolid);
        SyncEnd(false);
    }
}
