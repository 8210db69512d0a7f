/*
 * Tagged RS_INVITE_LIST. Sync passes the order byte, then invitees as a list of longs, and then
 * diffsecs as a list of ints, in that order.
 */
using System.Collections.Generic;

public class rs_invite_list : XProtocol
{
	#region PUBLIC INTERFACE
	public byte order;
	public List<long> invitees;
	public List<int> diffsecs;
	#endregion
	

    public rs_invite_list()
    {
		m_Protocol = PROTOCOL.RS_INVITE_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref order);
        Sync(ref invitees);
        Sync(ref diffsecs);
        SyncEnd(false);
    }

}
