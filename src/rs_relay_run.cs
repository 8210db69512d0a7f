/// <summary>
/// Tagged RS_RELAY_RUN. Sync passes two bytes, result and then index, between the begin and end
/// calls.
/// </summary>
public class rs_relay_run : XProtocol
{
	public byte result;
	public byte	index;

    public rs_relay_run()
    {
		m_Protocol = PROTOCOL.RS_RELAY_RUN;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref result);
        Sync(ref index);
        SyncEnd(false);
    }
}
