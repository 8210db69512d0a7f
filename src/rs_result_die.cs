/// <summary>
/// Response tagged RS_RESULT_DIE; Sync handles the sbyte ok, then the ints Die_ID and EventID, the
/// same pair that rq_game_restart carries.
/// </summary>
public class rs_result_die : XProtocol {
	public sbyte	ok;
	public int		Die_ID;
	public int		EventID;

	public rs_result_die() {
		m_Protocol	= PROTOCOL.RS_RESULT_DIE;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref ok);
		Sync(ref Die_ID);
		Sync(ref EventID);
		SyncEnd(false);
	}
}
