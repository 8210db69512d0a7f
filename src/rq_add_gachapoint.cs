/// <summary>
/// Carries one signed-byte value, point. The constructor sets m_Protocol to RQ_ADD_GACHAPOINT, and
/// Sync passes point between SyncBegin(false) and SyncEnd(false).
/// </summary>
public class rq_add_gachapoint : XProtocol
{
	#region PUBLIC INTERFACE
	public sbyte point;
	#endregion

    public rq_add_gachapoint()
    {
		m_Protocol = PROTOCOL.RQ_ADD_GACHAPOINT;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref point);
        SyncEnd(false);
    }
}
