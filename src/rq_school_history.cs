/// <summary>
/// Tagged RQ_SCHOOL_HISTORY. Sync passes schoolid, an unsigned 32-bit value, between
/// SyncBegin(false) and SyncEnd(false).
/// </summary>
public class rq_school_history : XProtocol
{
	#region PUBLIC INTERFACE
	public uint schoolid;
	#endregion

    public rq_school_history()
    {
		m_Protocol = PROTOCOL.RQ_SCHOOL_HISTORY;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref schoolid);
        SyncEnd(false);
    }
}
