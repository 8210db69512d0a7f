/// <summary>
/// Shop event query; empty body.
/// </summary>
public class rq_shop_event_list : XProtocol
{
    public rq_shop_event_list()
    {
		m_Protocol = 23107;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        SyncEnd(false);
    }
}
