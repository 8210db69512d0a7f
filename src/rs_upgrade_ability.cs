/// <summary>
/// Ability reply: result, type and new level.
/// </summary>
public class rs_upgrade_ability : XProtocol
{
	public byte result;
	public byte	type;
	public byte	newlevel;

    public rs_upgrade_ability()
    {
		m_Protocol = PROTOCOL.RS_UPGRADE_ABILITY;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref result);
        Sync(ref type);
        Sync(ref newlevel);
        SyncEnd(false);
    }
}
