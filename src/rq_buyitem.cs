/// <summary>
/// Request tagged RQ_BUYITEM that wraps a single Buy_ItemData value and handles it through the
/// generic Sync&lt;Buy_ItemData&gt; overload.
/// </summary>
public class rq_buyitem : XProtocol {
	public Buy_ItemData		BuyItemData;

	public rq_buyitem() {
		m_Protocol	= PROTOCOL.RQ_BUYITEM;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync<Buy_ItemData>(ref BuyItemData);
		SyncEnd(false);
	}
}
