/*
 * Tagged RS_FRIENDS_STATUS. Sync passes friends, a list of FriendInfo, before schools, a list of
 * ints; neither list is initialized here.
 */
using System.Collections.Generic;

public class rs_friends_status : XProtocol
{
	public List<FriendInfo> friends;
	public List<int> schools;

    public rs_friends_status() { 
		m_Protocol = PROTOCOL.RS_FRIENDS_STATUS;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref friends);
		Sync(ref schools);
        SyncEnd(false);
    }
}
