/*
 * Tagged RS_FRIENDS_UPDATED_STATUS. Sync passes lasttick first, then friends, a list of
 * FriendInfo, and then schools, a list of ints, in that order.
 */
using System.Collections.Generic;

public class rs_friends_updated_status : XProtocol
{
	public uint	lasttick;
	public List<FriendInfo> friends;
	public List<int> schools;

    public rs_friends_updated_status() { 
		m_Protocol = PROTOCOL.RS_FRIENDS_UPDATED_STATUS;		
    }

    public override void Sync()
    {
        SyncBegin(false);
		Sync(ref lasttick);
        Sync(ref friends);
		Sync(ref schools);
        SyncEnd(false);
    }
}
