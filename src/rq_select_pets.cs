/// <summary>
/// Tagged RQ_SELECT_PETS. Sync passes two bytes, id1 and then id2, between the begin and end calls.
/// </summary>
public class rq_select_pets : XProtocol
{
    public byte id1;
    public byte id2;
   

    public rq_select_pets() { 
		m_Protocol = PROTOCOL.RQ_SELECT_PETS;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref id1);
        Sync(ref id2);
        SyncEnd(false);
    }
}
