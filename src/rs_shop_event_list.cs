/*
 * Tagged RS_SHOP_EVENT_LIST. Sync passes itemcodes, a list of strings, and then events, a list of
 * eventiteminfo, with no other fields.
 */
using System.Collections.Generic;

public class rs_shop_event_list : XProtocol
{	
	public List<string> itemcodes;
	public List<eventiteminfo> events;

    public rs_shop_event_list()
    {
		m_Protocol = PROTOCOL.RS_SHOP_EVENT_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref itemcodes);
        Sync(ref events);
        SyncEnd(false);
    }
}
