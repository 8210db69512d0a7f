/*
 * Tagged RQ_FRIENDS_STATUS. Sync passes the sbyte type and then friends, a list of longs that has
 * no initializer and so starts null.
 */
using System.Collections.Generic;

public class rq_friends_status : XProtocol
{
	public sbyte type;
	public List<long> friends;

    public rq_friends_status() { 
		m_Protocol = PROTOCOL.RQ_FRIENDS_STATUS;		
    }

    public override void Sync()
    {
        SyncBegin(false);
	  	Sync(ref type);
		Sync(ref friends);
        SyncEnd(false);
    }
}
