/// <summary>
/// Tagged RQ_UNREG_SCHOOL. Sync passes the unsigned 32-bit schoolid as its only field.
/// </summary>
public class rq_unreg_school : XProtocol
{
	public uint schoolid;

    public rq_unreg_school()
    {
		m_Protocol = PROTOCOL.RQ_UNREG_SCHOOL;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref schoolid);
        SyncEnd(false);
    }
}
