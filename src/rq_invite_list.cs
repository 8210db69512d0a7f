/// <summary>
/// Tagged RQ_INVITE_LIST and has no fields, so Sync runs only SyncBegin(false) and then
/// SyncEnd(false).
/// </summary>
public class rq_invite_list : XProtocol
{
	#region PUBLIC INTERFACE
	#endregion

    public rq_invite_list()
    {
		m_Protocol = PROTOCOL.RQ_INVITE_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
