/// <summary>
/// Coin refill, with a usegem flag.
/// </summary>
public class rq_fill_coin : XProtocol
{
	#region PUBLIC INTERFACE
	public sbyte usegem;
	#endregion

    public rq_fill_coin()
    {
		m_Protocol = 23094;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref usegem);
        SyncEnd(false);
    }
}
