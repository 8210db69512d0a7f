/// <summary>
/// Response tagged RS_REGULAR_INSPECTION; Sync handles four strings in order: strtag, then line1,
/// line2 and line3.
/// </summary>
public class rs_regular_inspection : XProtocol {
	public string	strtag;
	public string	line1;
	public string	line2;
	public string	line3;

	public rs_regular_inspection() {
		m_Protocol	= PROTOCOL.RS_REGULAR_INSPECTION;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref strtag);
		Sync(ref line1);
		Sync(ref line2);
		Sync(ref line3);
		SyncEnd(false);
	}
}
