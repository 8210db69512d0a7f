/// <summary>
/// Tagged RS_FRIENDS_STATUS_END. Sync passes the unsigned 32-bit lasttick as its only field.
/// </summary>
public class rs_friends_status_end : XProtocol
{
	public uint lasttick;

    public rs_friends_status_end() { 
		m_Protocol = PROTOCOL.RS_FRIENDS_STATUS_END;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref lasttick);
        SyncEnd(false);
    }
}
