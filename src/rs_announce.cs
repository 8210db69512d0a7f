/// <summary>
/// Tagged RS_ANNOUNCE. Sync passes the byte index and then the msg string.
/// </summary>
public class rs_announce : XProtocol
{
	public byte index;
	public string msg;

    public rs_announce() { 
		m_Protocol = PROTOCOL.RS_ANNOUNCE;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref index);
		Sync(ref msg);
        SyncEnd(false);
    }
}
