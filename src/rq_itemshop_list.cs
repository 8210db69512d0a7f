/// <summary>
/// Tagged RQ_ITEMSHOP_LIST. Sync passes one byte, myshoplistversion, between SyncBegin(false) and
/// SyncEnd(false).
/// </summary>
public class rq_itemshop_list : XProtocol
{
	#region PUBLIC INTERFACE
	public byte myshoplistversion;
	#endregion

    public rq_itemshop_list()
    {
		m_Protocol = PROTOCOL.RQ_ITEMSHOP_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref myshoplistversion);
        SyncEnd(false);
    }
}
