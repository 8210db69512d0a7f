/// <summary>
/// Tagged RQ_LADDER_PARAM_TABLE. Sync passes version, a signed byte, as its only field between the
/// begin and end calls.
/// </summary>
public class rq_ladder_param_table : XProtocol
{
	#region PUBLIC INTERFACE
	public sbyte version;
	#endregion

    public rq_ladder_param_table()
    {
		m_Protocol = PROTOCOL.RQ_LADDER_PARAM_TABLE;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref version);
        SyncEnd(false);
    }
}
