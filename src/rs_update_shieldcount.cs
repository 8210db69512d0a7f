/// <summary>
/// Response tagged RS_UPDATE_SHIELDCOUNT; Sync handles the sbyte ok, the int shieldcount and then
/// rechargeTime as a 64-bit long.
/// </summary>
public class rs_update_shieldcount : XProtocol {
	public sbyte	ok;
	public int		shieldcount;
	public long		rechargeTime;

	public rs_update_shieldcount() {
		m_Protocol	= PROTOCOL.RS_UPDATE_SHIELDCOUNT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref shieldcount);
		Sync(ref rechargeTime);
		SyncEnd(false);
	}
}
