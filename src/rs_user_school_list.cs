/*
 * Tagged RS_USER_SCHOOL_LIST. Sync passes schoolids, a list of ints, before rankchecked, a list of
 * signed bytes; neither list is initialized here.
 */
using System.Collections.Generic;

public class rs_user_school_list : XProtocol
{
	#region PUBLIC INTERFACE
	public List<int> schoolids;
	public List<sbyte> rankchecked;
	#endregion

    public rs_user_school_list()
    {
		m_Protocol = PROTOCOL.RS_USER_SCHOOL_LIST;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref schoolids);
        Sync(ref rankchecked);
        SyncEnd(false);
    }
}
