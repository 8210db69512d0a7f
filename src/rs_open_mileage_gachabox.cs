/*
 * Tagged RS_OPEN_MILEAGE_GACHABOX. Sync passes the result byte and then items, a list of strings
 * that has no initializer.
 */
using System.Collections.Generic;

public class rs_open_mileage_gachabox : XProtocol
{
	#region PUBLIC INTERFACE
	public byte result;
	public List<string> items;
	#endregion

    public rs_open_mileage_gachabox()
    {
		m_Protocol = PROTOCOL.RS_OPEN_MILEAGE_GACHABOX;		
    }

    public override void Sync()
    {
        SyncBegin(false);
		Sync(ref result);
        Sync(ref items);
        SyncEnd(false);
    }

}
