/// <summary>
/// Avatar upgrade reply: result, index and new level.
/// </summary>
public class rs_upgrade_avatar : XProtocol
{
	public byte result;
	public byte index;
	public byte newlevel;

    public rs_upgrade_avatar() { 
		m_Protocol = PROTOCOL.RS_UPGRADE_AVATAR;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref result);
        Sync(ref index);
        Sync(ref newlevel);
        SyncEnd(false);
    }
}	
