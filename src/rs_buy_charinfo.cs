/// <summary>
/// Tagged RS_BUY_CHARINFO. Sync passes the InfoType byte first and then the CharData object of type
/// CharInfo.
/// </summary>
public class rs_buy_charinfo : XProtocol
{
    public byte InfoType;
    public CharInfo CharData;

    public rs_buy_charinfo() { 
		m_Protocol = PROTOCOL.RS_BUY_CHARINFO;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref InfoType);
        Sync(ref CharData);
        SyncEnd(false);
    }
}
