/// <summary>
/// Tagged RS_ADD_AVATAR. Sync passes the CharData object, of type CharInfo, as its only field.
/// </summary>
public class rs_add_avatar : XProtocol
{
    public CharInfo CharData;

    public rs_add_avatar() { 
		m_Protocol = PROTOCOL.RS_ADD_AVATAR;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref CharData);
        SyncEnd(false);
    }

}
