using System.Collections.Generic;

/// <summary>
/// Friend ids from the same school.
/// </summary>
public class rs_friends_sameschool : XProtocol
{
	public List<long> friends;

    public rs_friends_sameschool() { 
		m_Protocol = 23044;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref friends);
        SyncEnd(false);
    }
}
