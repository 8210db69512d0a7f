/*
 * Tagged RS_FRIENDS_SAMESCHOOL. Sync passes one field, friends, a list of longs that has no
 * initializer.
 */
using System.Collections.Generic;

public class rs_friends_sameschool : XProtocol
{
	public List<long> friends;

    public rs_friends_sameschool() { 
		m_Protocol = PROTOCOL.RS_FRIENDS_SAMESCHOOL;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref friends);
        SyncEnd(false);
    }
}
