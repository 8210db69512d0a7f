/// <summary>
/// Response tagged RS_LEVEL_EX; Sync handles five ints in order: level, exp, requireExp, scoreBonus
/// and highestScore.
/// </summary>
public class rs_level_ex : XProtocol {
	public int level;
	public int exp;
	public int requireExp;
	public int scoreBonus;
	public int highestScore;

	public rs_level_ex() {
		m_Protocol	= PROTOCOL.RS_LEVEL_EX;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref level);
		Sync(ref exp);
		Sync(ref requireExp);
		Sync(ref scoreBonus);
		Sync(ref highestScore);
		SyncEnd(false);
	}
}
