/// <summary>
/// Request tagged RQ_CHANGE_HEART_ACCEPT_SETTING whose Sync handles one sbyte, isacceptcoin,
/// between SyncBegin and SyncEnd.
/// </summary>
public class rq_change_heart_accept_setting : XProtocol {
	public sbyte isacceptcoin;

	public rq_change_heart_accept_setting() {
		m_Protocol	= PROTOCOL.RQ_CHANGE_HEART_ACCEPT_SETTING;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref isacceptcoin);
		SyncEnd(false);
	}
}
