/// <summary>
/// Has no fields and is tagged RQ_SHOP_EVENT_LIST, so Sync calls only SyncBegin and SyncEnd.
/// </summary>
public class rq_shop_event_list : XProtocol
{
    public rq_shop_event_list()
    {
		m_Protocol = PROTOCOL.RQ_SHOP_EVENT_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
