/// <summary>
/// Tagged RS_CONFIRM_MESSAGE. Sync passes result as a signed byte and then two unsigned 32-bit
/// values, msgid and totalamount.
/// </summary>
public class rs_confirm_message : XProtocol
{
	public sbyte result;
	public uint	msgid;
	public uint totalamount;

    public rs_confirm_message() { 
		m_Protocol = PROTOCOL.RS_CONFIRM_MESSAGE;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref result);
        Sync(ref msgid);
        Sync(ref totalamount);
        SyncEnd(false);
    }
}
