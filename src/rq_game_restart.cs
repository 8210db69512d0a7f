/// <summary>
/// Request tagged RQ_GAME_RESTART; Sync handles two ints, Die_ID and then EventID.
/// </summary>
public class rq_game_restart : XProtocol {
	public int		Die_ID;
	public int		EventID;
	
	public rq_game_restart() {
		m_Protocol	= PROTOCOL.RQ_GAME_RESTART;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref Die_ID);
		Sync(ref EventID);
		SyncEnd(false);
	}
}
