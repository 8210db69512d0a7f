/// <summary>
/// Tagged RQ_FRIENDS_UPDATED_STATUS. Sync passes one unsigned 32-bit field, lasttick, between the
/// begin and end calls.
/// </summary>
public class rq_friends_updated_status : XProtocol
{
	public uint lasttick;

    public rq_friends_updated_status() { 
		m_Protocol = PROTOCOL.RQ_FRIENDS_UPDATED_STATUS;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref lasttick);
        SyncEnd(false);
    }
}
