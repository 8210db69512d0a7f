/// <summary>
/// Relay run request by index.
/// </summary>
public class rq_relay_run : XProtocol
{
	public byte index;

    public rq_relay_run()
    {
		m_Protocol = 23084;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref index);
        SyncEnd(false);
    }
}
