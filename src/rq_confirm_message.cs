/// <summary>
/// Tagged RQ_CONFIRM_MESSAGE. Sync passes the unsigned 32-bit msgid between SyncBegin(false) and
/// SyncEnd(false).
/// </summary>
public class rq_confirm_message : XProtocol
{
	public uint	msgid;

    public rq_confirm_message() { 
		m_Protocol = PROTOCOL.RQ_CONFIRM_MESSAGE;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref msgid);
        SyncEnd(false);
    }
}
