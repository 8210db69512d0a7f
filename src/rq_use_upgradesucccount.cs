/// <summary>
/// One int amount.
/// </summary>
public class rq_use_upgradesucccount : XProtocol {
	public int	amount;

	public rq_use_upgradesucccount() {
		m_Protocol	= 18222;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref amount);
		SyncEnd(false);
	}
}
