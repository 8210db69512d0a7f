/*
 * Tagged RS_SHOP_EVENT_LIST_INTERNAL. Sync passes market, a signed byte, first, and then the same
 * two lists that rs_shop_event_list passes: itemcodes and then events.
 */
using System.Collections.Generic;

public class rs_shop_event_list_internal : XProtocol
{
	#region PUBLIC INTERFACE
	public sbyte market;
	public List<string> itemcodes;
	public List<eventiteminfo> events;
	#endregion

    public rs_shop_event_list_internal()
    {
		m_Protocol = PROTOCOL.RS_SHOP_EVENT_LIST_INTERNAL;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref market);
        Sync(ref itemcodes);
        Sync(ref events);
        SyncEnd(false);
    }
}
