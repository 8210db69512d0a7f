/// <summary>
/// Response tagged RS_CONFIRM_INAPP_RESULT; Sync handles result, itemcode, marketpid, tranid,
/// gemcount and currency, then price through the explicit Sync&lt;float&gt; overload, the only
/// float field in these messages.
/// </summary>
public class rs_confirm_inapp_result : XProtocol {
	public byte		result;
	public string	itemcode;
	public string	marketpid;
	public int		tranid;
	public int		gemcount;
	public string	currency;
	public float	price;

	public rs_confirm_inapp_result() {
		m_Protocol	= PROTOCOL.RS_CONFIRM_INAPP_RESULT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref itemcode);
		Sync(ref marketpid);
		Sync(ref tranid);
		Sync(ref gemcount);
		Sync(ref currency);
		Sync<float>(ref price);
		SyncEnd(false);
	}
}
