/// <summary>
/// Tagged RS_GAME_RESULT. Sync passes result, score, bonus, gamemoney, schoolid, targetschoolid and
/// boostvalue in that order. The fields mix signed bytes, a 16-bit gamemoney and 32-bit ints, so
/// changing a field's type changes which Sync overload is chosen.
/// </summary>
public class rs_game_result : XProtocol
{
	public sbyte result;
	public int score;
	public int bonus;
	public short	gamemoney;
	public int schoolid;
	public int targetschoolid;
	public sbyte boostvalue;

    public rs_game_result() { 
		m_Protocol = PROTOCOL.RS_GAME_RESULT;		
    }

    public override void Sync()
    {
        SyncBegin(false);
		Sync(ref result);
        Sync(ref score);
		Sync(ref bonus);
        Sync(ref gamemoney);
		Sync(ref schoolid);
		Sync(ref targetschoolid);
		Sync(ref boostvalue);
        SyncEnd(false);
    }
}
