/// <summary>
/// Request tagged RQ_WELCOME3 that extends the rq_welcome layout: buildno follows minor, and after
/// countryCode come apkcrc, apkxorcrc, userid and four strings.
/// </summary>
public class rq_welcome3 : XProtocol {
	public sbyte[]	passcode;
	public byte		os;
	public byte		major;
	public byte		minor;
	public byte		buildno;
	public byte[]	countryCode;
	public uint		apkcrc;
	public uint		apkxorcrc;
	public long		userid;
	public string	phonetype;
	public string	osversion;
	public string	mac;
	public string	imei;

	public rq_welcome3() {
		m_Protocol	= PROTOCOL.RQ_WELCOME3;
	}
	public override void Sync()
	{
		SyncBegin(false);
		// Neither passcode nor countryCode has an initializer in this class, so the caller must
		// assign both before Sync, and each element is handled by its own call.
		for (int i = 0; i < passcode.Length; ++i) {
			Sync(ref passcode[i]);
		}
		Sync(ref os);
		Sync(ref major);
		Sync(ref minor);
		Sync(ref buildno);
		for (int i = 0; i < countryCode.Length; ++i) {
			Sync(ref countryCode[i]);
		}
		Sync(ref apkcrc);
		Sync(ref apkxorcrc);
		Sync(ref userid);
		Sync(ref phonetype);
		Sync(ref osversion);
		Sync(ref mac);
		Sync(ref imei);
		SyncEnd(false);
	}
}
