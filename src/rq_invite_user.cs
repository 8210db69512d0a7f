/// <summary>
/// Tagged RQ_INVITE_USER. Sync passes two 64-bit ids, inviter and then invitee, followed by the
/// hashkey string, between the begin and end calls.
/// </summary>
public class rq_invite_user : XProtocol
{
	#region PUBLIC INTERFACE
	public long inviter;
	public long	invitee;
	public string hashkey;
	#endregion

    public rq_invite_user()
    { 
		m_Protocol = PROTOCOL.RQ_INVITE_USER;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref inviter);
        Sync(ref invitee);
        Sync(ref hashkey);
        SyncEnd(false);
    }
}
