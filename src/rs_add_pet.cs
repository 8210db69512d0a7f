/// <summary>
/// Tagged RS_ADD_PET. Sync passes two bytes, isgacha and then petid, between SyncBegin(false) and
/// SyncEnd(false).
/// </summary>
public class rs_add_pet : XProtocol
{
	public byte isgacha;
	public byte	petid;

    public rs_add_pet()
    {
		m_Protocol = PROTOCOL.RS_ADD_PET;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref isgacha);
        Sync(ref petid);
        SyncEnd(false);
    }
}
