/*
 * Tagged RS_ITEMSHOP_LIST. Sync passes the shoplistversion byte, then items as a list of
 * shopiteminfo, and then packagenames as a list of strings.
 */
using System.Collections.Generic;

public class rs_itemshop_list : XProtocol
{
	#region PUBLIC INTERFACE
	public byte shoplistversion;
    public List<shopiteminfo> items;
	public List<string> packagenames;
	#endregion

    public rs_itemshop_list()
    {
		m_Protocol = PROTOCOL.RS_ITEMSHOP_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref shoplistversion);
        Sync(ref items);
        Sync(ref packagenames);
        SyncEnd(false);
    }
}
