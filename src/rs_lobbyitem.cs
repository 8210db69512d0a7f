/// <summary>
/// Tagged RS_LOBBYITEM. Sync passes the byte index and then amount as an unsigned 16-bit value.
/// </summary>
public class rs_lobbyitem : XProtocol
{
	public byte	index;
	public ushort amount;

    public rs_lobbyitem()
    {
		m_Protocol = PROTOCOL.RS_LOBBYITEM;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref index);
        Sync(ref amount);
        SyncEnd(false);
    }
}
