/// <summary>
/// Tagged RQ_CASHSHOP_LIST. Sync passes two bytes, myshoplistversion and then market, between
/// SyncBegin(false) and SyncEnd(false), so swapping the two calls changes the sequence.
/// </summary>
public class rq_cashshop_list : XProtocol
{
	#region PUBLIC INTERFACE
	public byte myshoplistversion;	
	public byte market;
	#endregion

    public rq_cashshop_list()
    {
		m_Protocol = PROTOCOL.RQ_CASHSHOP_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref myshoplistversion);
        Sync(ref market);
        SyncEnd(false);
    }

}
