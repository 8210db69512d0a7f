/// <summary>
/// Response tagged RS_WELCOME; Sync handles the two preallocated key elements before stringindex,
/// even though stringindex is declared first.
/// </summary>
public class rs_welcome : XProtocol {
	public sbyte	stringindex;
	public ushort[]	key = new ushort[2];

	public rs_welcome() {
		m_Protocol	= PROTOCOL.RS_WELCOME;
	}
	public override void Sync()
	{
		SyncBegin(false);
		for (int i = 0; i < key.Length; ++i) {
			Sync(ref key[i]);
		}
		Sync(ref stringindex);
		SyncEnd(false);
	}
}
