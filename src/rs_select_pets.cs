/// <summary>
/// Tagged RS_SELECT_PETS. Sync passes three bytes in order: result, then id1 and id2.
/// </summary>
public class rs_select_pets : XProtocol
{
    public byte result;
    public byte id1;
    public byte id2;
   

    public rs_select_pets() { 
		m_Protocol = PROTOCOL.RS_SELECT_PETS;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref result);
        Sync(ref id1);
        Sync(ref id2);
        SyncEnd(false);
    }
}
