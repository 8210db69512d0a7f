/// <summary>
/// Tagged RS_EVOLVE_PET. Sync passes four bytes in a fixed order, result, index, newindex and cost,
/// between the begin and end calls.
/// </summary>
public class rs_evolve_pet : XProtocol
{
	public byte result;
	public byte	index;
	public byte	newindex;
	public byte	cost;

    public rs_evolve_pet()
    {
		m_Protocol = PROTOCOL.RS_EVOLVE_PET;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref result);
        Sync(ref index);
        Sync(ref newindex);
        Sync(ref cost);
        SyncEnd(false);
    }
}
