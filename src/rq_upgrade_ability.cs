/// <summary>
/// Tagged RQ_UPGRADE_ABILITY. Sync passes one byte, type, between SyncBegin(false) and
/// SyncEnd(false).
/// </summary>
public class rq_upgrade_ability : XProtocol
{
	public byte type;

    public rq_upgrade_ability()
    {
		m_Protocol = PROTOCOL.RQ_UPGRADE_ABILITY;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref type);
        SyncEnd(false);
    }
}
