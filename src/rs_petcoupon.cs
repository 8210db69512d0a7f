/// <summary>
/// Tagged RS_PETCOUPON. Sync passes two unsigned 16-bit counts, count1 and then count2.
/// </summary>
public class rs_petcoupon : XProtocol
{
	public ushort count1;
	public ushort count2;

    public rs_petcoupon() { 
		m_Protocol = PROTOCOL.RS_PETCOUPON;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref count1);
        Sync(ref count2);
        SyncEnd(false);
    }
}
