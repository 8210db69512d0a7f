/*
 * Tagged RS_SEND_GIFT_LIST. Sync passes friends, a list of longs, and then remainSec, a list of
 * ints; neither list has an initializer.
 */
using System.Collections.Generic;

public class rs_send_gift_list : XProtocol
{
	public List<long> friends;
	public List<int> remainSec;

    public rs_send_gift_list() { 
		m_Protocol = PROTOCOL.RS_SEND_GIFT_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref friends);
		Sync(ref remainSec);
        SyncEnd(false);
    }
}
