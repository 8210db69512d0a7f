/// <summary>
/// Tagged RQ_FILL_COIN. Sync passes usegem, a signed byte, between SyncBegin(false) and
/// SyncEnd(false).
/// </summary>
public class rq_fill_coin : XProtocol
{
	#region PUBLIC INTERFACE
	public sbyte usegem;
	#endregion

    public rq_fill_coin()
    {
		m_Protocol = PROTOCOL.RQ_FILL_COIN;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref usegem);
        SyncEnd(false);
    }
}
