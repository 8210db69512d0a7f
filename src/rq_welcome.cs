/// <summary>
/// Request tagged RQ_WELCOME; Sync handles each passcode element, then the bytes os, major and
/// minor, then each countryCode element. Both arrays must be assigned before Sync, and their
/// lengths set how many elements are handled.
/// </summary>
public class rq_welcome : XProtocol {
	public sbyte[]	passcode;
	public byte		os;
	public byte		major;
	public byte		minor;
	public byte[]	countryCode;

	public rq_welcome() {
		m_Protocol	= PROTOCOL.RQ_WELCOME;
	}
	public override void Sync()
	{
		SyncBegin(false);
		for (int i = 0; i < passcode.Length; ++i) {
			Sync(ref passcode[i]);
		}
		Sync(ref os);
		Sync(ref major);
		Sync(ref minor);
		for (int i = 0; i < countryCode.Length; ++i) {
			Sync(ref countryCode[i]);
		}
		SyncEnd(false);
	}
}
