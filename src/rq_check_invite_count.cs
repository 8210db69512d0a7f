/// <summary>
/// Tagged RQ_CHECK_INVITE_COUNT. Its one byte field, count, is passed to Sync between the begin and
/// end calls.
/// </summary>
public class rq_check_invite_count : XProtocol
{
	#region PUBLIC INTERFACE
	public byte count;
	#endregion

    public rq_check_invite_count()
    {
		m_Protocol = PROTOCOL.RQ_CHECK_INVITE_COUNT;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref count);
        SyncEnd(false);
    }
}
