/// <summary>
/// Tagged RQ_GET_MSG_TEXT. Sync passes the unsigned msgid between SyncBegin(false) and
/// SyncEnd(false).
/// </summary>
public class rq_get_msg_text : XProtocol
{
	public uint	msgid;

    public rq_get_msg_text() { 
		m_Protocol = PROTOCOL.RQ_GET_MSG_TEXT;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref msgid);
        SyncEnd(false);
    }
}
