/// <summary>
/// Tagged RQ_UPGRADE_AVATAR. Sync passes the byte index as its only field.
/// </summary>
public class rq_upgrade_avatar : XProtocol
{
	public byte index;

    public rq_upgrade_avatar() { 
		m_Protocol = PROTOCOL.RQ_UPGRADE_AVATAR;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref index);
        SyncEnd(false);
    }
}
