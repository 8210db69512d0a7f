/*
 * Tagged RS_GET_RELAYCOST. Sync passes mychars, a list of shorts, before chars, a list of signed
 * bytes; neither list has an initializer.
 */
using System.Collections.Generic;

public class rs_get_relaycost : XProtocol
{
    public List<short> mychars;
    public List<sbyte> chars;

    public rs_get_relaycost() { 
		m_Protocol = PROTOCOL.RS_GET_RELAYCOST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref mychars);
		Sync(ref chars);
        SyncEnd(false);
    }
}
