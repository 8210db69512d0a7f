/// <summary>
/// Tagged RS_LADDER_PARAM_TABLE. Sync passes version as a signed byte and then the paramdata
/// string.
/// </summary>
public class rs_ladder_param_table : XProtocol
{
	#region PUBLIC INTERFACE
	public sbyte version;
	public string paramdata;
	#endregion

    public rs_ladder_param_table()
    {
		m_Protocol = PROTOCOL.RS_LADDER_PARAM_TABLE;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref version);
        Sync(ref paramdata);
        SyncEnd(false);
    }
}
