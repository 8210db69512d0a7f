/// <summary>
/// Tagged RQ_RELAY_RUN. Sync passes the byte index as its only field.
/// </summary>
public class rq_relay_run : XProtocol
{
	public byte index;

    public rq_relay_run()
    {
		m_Protocol = PROTOCOL.RQ_RELAY_RUN;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref index);
        SyncEnd(false);
    }
}
