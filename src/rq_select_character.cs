/// <summary>
/// Tagged RQ_SELECT_CHARACTER. Sync passes the unsigned 32-bit id as its only field.
/// </summary>
public class rq_select_character : XProtocol
{
    public uint id;

    public rq_select_character() { 
		m_Protocol = PROTOCOL.RQ_SELECT_CHARACTER;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref id);
        SyncEnd(false);
    }
}
