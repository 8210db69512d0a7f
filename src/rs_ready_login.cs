/// <summary>
/// Response tagged RS_READY_LOGIN; Sync handles the int mask and then exactly two key elements, the
/// array's preallocated length.
/// </summary>
public class rs_ready_login : XProtocol {
	public int			mask;
	public ushort[]		key = new ushort[2];

	public rs_ready_login() {
		m_Protocol	= PROTOCOL.RS_READY_LOGIN;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref mask);
		for (int i = 0; i < key.Length; ++i) {
			Sync(ref key[i]);
		}
		SyncEnd(false);
	}
}
