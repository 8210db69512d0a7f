/// <summary>
/// Tagged RQ_BUY_CHARACTER. Sync hands its two byte fields to the base overloads, type first and
/// then id.
/// </summary>
public class rq_buy_character : XProtocol
{
    public byte type;
    public byte id; 

    public rq_buy_character()
    { 
		m_Protocol = PROTOCOL.RQ_BUY_CHARACTER;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref type);
        Sync(ref id);
        SyncEnd(false);
    }
}
