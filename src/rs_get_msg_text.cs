/// <summary>
/// Tagged RS_GET_MSG_TEXT. Sync passes the unsigned msgid first and then the msgtext string.
/// </summary>
public class rs_get_msg_text : XProtocol
{
	public uint	msgid;
	public string msgtext;

    public rs_get_msg_text() { 
		m_Protocol = PROTOCOL.RS_GET_MSG_TEXT;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref msgid);
		Sync(ref msgtext);
        SyncEnd(false);
    }
}
