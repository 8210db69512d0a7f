/// <summary>
/// Tagged RQ_EVOLVE_PET. Its byte index is the only field that Sync passes.
/// </summary>
public class rq_evolve_pet : XProtocol
{
	public byte index;

    public rq_evolve_pet()
    { 
		m_Protocol = PROTOCOL.RQ_EVOLVE_PET;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref index);
        SyncEnd(false);
    }
}
