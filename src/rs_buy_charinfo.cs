/// <summary>
/// Purchase reply carrying one CharInfo.
/// </summary>
public class rs_buy_charinfo : XProtocol
{
    public byte InfoType;
    public CharInfo CharData;

    public rs_buy_charinfo() { 
		m_Protocol = 23075;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref InfoType);
        Sync(ref CharData);
        SyncEnd(false);
    }
}
