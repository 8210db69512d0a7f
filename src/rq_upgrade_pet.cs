/// <summary>
/// Tagged RQ_UPGRADE_PET. Sync passes the byte index as its only field.
/// </summary>
public class rq_upgrade_pet : XProtocol
{
	public byte index;

    public rq_upgrade_pet() { 
		m_Protocol = PROTOCOL.RQ_UPGRADE_PET;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref index);
        SyncEnd(false);
    }
}
