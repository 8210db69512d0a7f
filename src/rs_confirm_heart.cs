/// <summary>
/// Response tagged RS_CONFIRM_HEART; Sync handles the sbyte result, the ulong msgid and then the
/// ushort count.
/// </summary>
public class rs_confirm_heart : XProtocol {
	public sbyte	result;
	public ulong	msgid;
	public ushort	count;

	public rs_confirm_heart() {
		m_Protocol	= PROTOCOL.RS_CONFIRM_HEART;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref msgid);
		Sync(ref count);
		SyncEnd(false);
	}
}
