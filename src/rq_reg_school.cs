/// <summary>
/// Tagged RQ_REG_SCHOOL. Sync passes schoolid, an unsigned 32-bit value, as its only field.
/// </summary>
public class rq_reg_school : XProtocol
{
	public uint schoolid;

    public rq_reg_school()
    {
		m_Protocol = PROTOCOL.RQ_REG_SCHOOL;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref schoolid);
        SyncEnd(false);
    }
}
