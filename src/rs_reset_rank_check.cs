/// <summary>
/// Response tagged RS_RESET_RANK_CHECK whose Sync handles one sbyte, result.
/// </summary>
public class rs_reset_rank_check : XProtocol {
	public sbyte result;

	public rs_reset_rank_check() {
		m_Protocol	= PROTOCOL.RS_RESET_RANK_CHECK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		SyncEnd(false);
	}
}
