/*
 * Tagged RS_DECLINE_GIFT_FRIENDS_EX. Sync passes two lists of longs, declinedFriends and then
 * exceededFriends; neither list has an initializer.
 */
using System.Collections.Generic;

public class rs_decline_gift_friends_ex : XProtocol
{
	public List<long> declinedFriends;
	public List<long> exceededFriends;
	public rs_decline_gift_friends_ex() { 
		m_Protocol = PROTOCOL.RS_DECLINE_GIFT_FRIENDS_EX;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref declinedFriends);
		Sync(ref exceededFriends);
        SyncEnd(false);
    }
}
