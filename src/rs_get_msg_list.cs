/*
 * Tagged RS_GET_MSG_LIST. Sync passes the order byte and then three lists in turn: messages of
 * messagedata, senders of longs, and msgtext of strings.
 */
using System.Collections.Generic;

public class rs_get_msg_list : XProtocol
{
	public byte order;
	public List<messagedata> messages;
	public List<long> senders;
	public List<string> msgtext;

    public rs_get_msg_list() { 
		m_Protocol = PROTOCOL.RS_GET_MSG_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref order);
        Sync(ref messages);
        Sync(ref senders);
        Sync(ref msgtext);
        SyncEnd(false);
    }
}
