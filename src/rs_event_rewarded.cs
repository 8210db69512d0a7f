/*
 * Tagged RS_EVENT_REWARDED. Sync passes the eventtype byte, then rewards, a list of RewardInfo,
 * and then the unsigned 32-bit param, in that order.
 */
using System.Collections.Generic;

public class rs_event_rewarded : XProtocol
{
	#region PUBLIC INTERFACE
	public byte eventtype;
	public List<RewardInfo> rewards;
	public uint param;
	#endregion

    public rs_event_rewarded()
    {
		m_Protocol = PROTOCOL.RS_EVENT_REWARDED;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref eventtype);
        Sync(ref rewards);
        Sync(ref param);
        SyncEnd(false);
    }
}
