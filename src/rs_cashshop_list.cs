/*
 * Tagged RS_CASHSHOP_LIST. Sync passes shoplistversion and market as bytes, then the currency
 * string, then items, a list of cashiteminfo that has no initializer and starts null.
 */
using System.Collections.Generic;
public class rs_cashshop_list : XProtocol
{
	#region PUBLIC INTERFACE
	public byte shoplistversion;
	public byte market;
	public string currency;
    public List<cashiteminfo> items;
	#endregion

    public rs_cashshop_list()
    {
		m_Protocol = PROTOCOL.RS_CASHSHOP_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref shoplistversion);
        Sync(ref market);
        Sync(ref currency);
        Sync(ref items);
        SyncEnd(false);
    }
}
