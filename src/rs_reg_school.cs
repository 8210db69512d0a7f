/// <summary>
/// Tagged RS_REG_SCHOOL. Sync passes the result byte and then the unsigned 32-bit schoolid.
/// </summary>
public class rs_reg_school : XProtocol
{
	public byte result;
	public uint schoolid;

    public rs_reg_school()
    {
		m_Protocol = PROTOCOL.RS_REG_SCHOOL;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref result);
        Sync(ref schoolid);
        SyncEnd(false);
    }
}
