/// <summary>
/// Tagged RS_ADD_GACHAPOINT. Sync passes point and gachabox, both signed bytes, and then
/// todaypoint, a 16-bit short, between the begin and end calls.
/// </summary>
public class rs_add_gachapoint : XProtocol
{
	#region PUBLIC INTERFACE
	public sbyte point;
	public sbyte gachabox;
	public short todaypoint;
	#endregion

    public rs_add_gachapoint()
    {
		m_Protocol = PROTOCOL.RS_ADD_GACHAPOINT;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref point);
        Sync(ref gachabox);
        Sync(ref todaypoint);
        SyncEnd(false);
    }
}
