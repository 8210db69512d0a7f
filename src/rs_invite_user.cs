/// <summary>
/// Tagged RS_INVITE_USER. Sync passes the 64-bit invitee, a signed-byte result, and then the 32-bit
/// diffsec.
/// </summary>
public class rs_invite_user : XProtocol
{
	#region PUBLIC INTERFACE
	public long invitee;
	public sbyte result;
	public int diffsec;
	#endregion

    public rs_invite_user()
    {
		m_Protocol = PROTOCOL.RS_INVITE_USER;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref invitee);
        Sync(ref result);
        Sync(ref diffsec);
        SyncEnd(false);
    }
}
