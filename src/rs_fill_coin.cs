/// <summary>
/// Tagged RS_FILL_COIN. Sync passes result as a signed byte, gem as a 32-bit int, and then coin as
/// a signed byte.
/// </summary>
public class rs_fill_coin : XProtocol
{
	#region PUBLIC INTERFACE
	public sbyte result;
	public int gem;
	public sbyte coin;
	#endregion
	

    public rs_fill_coin()
    {
		m_Protocol = PROTOCOL.RS_FILL_COIN;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref result);
        Sync(ref gem);
        Sync(ref coin);
        SyncEnd(false);
    }
}
