using System.Collections.Generic;

/// <summary>
/// Event item codes, then the event details.
/// </summary>
public class rs_shop_event_list : XProtocol
{	
	public List<string> itemcodes;
	public List<eventiteminfo> events;

    public rs_shop_event_list()
    {
		m_Protocol = 23108;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref itemcodes);
        Sync(ref events);
        SyncEnd(false);
    }
}
