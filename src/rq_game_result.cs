/// <summary>
/// Tagged RQ_GAME_RESULT, this class holds 28 scalar fields. Sync hands each field to the inherited
/// Sync overloads in declared order, between SyncBegin(false) and SyncEnd(false). The fields differ
/// in width: resultseq is 64-bit, score and bonus and their xored partners are 32-bit, gamemoney
/// and gamemoneyxored are 16-bit, and most counters are bytes or ushorts. Each xored field is
/// passed right after its partner, and revengeid comes last. Adding, removing or reordering any
/// Sync call changes the sequence the base class receives.
/// </summary>
public class rq_game_result : XProtocol
{
	public ulong resultseq;
	public int score;
	public int scorexored;
	public short gamemoney;
	public short gamemoneyxored;
	public int bonus;
	public int bonusxored;
	public int schoolid;
	public int targetschoolid;
	public sbyte boostvalue;
	public ushort overtakes;
	public ushort playtime;
	public byte giveup;
	public byte relaycharid;
	public byte itemusemask;
	public uint distance;
	public byte maxcombo;
	public byte burstmode;
	public byte fevercount;
	public ushort npccreated;
	public byte npcdown;
	public byte npcjumpdown;
	public ushort stars;
	public ushort coins;
	public byte hearts;
	public byte npchit;
	public byte obstaclehit;
	public int revengeid;

    public rq_game_result() { 
		m_Protocol = PROTOCOL.RQ_GAME_RESULT;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref resultseq);
        Sync(ref score);
		Sync(ref scorexored);
        Sync(ref gamemoney);
		Sync(ref gamemoneyxored);
        Sync(ref bonus);
		Sync(ref bonusxored);
		Sync(ref schoolid);
		Sync(ref targetschoolid);
		Sync(ref boostvalue);
		Sync(ref overtakes);
		Sync(ref playtime);
		Sync(ref giveup);
		Sync(ref relaycharid);
		Sync(ref itemusemask);
		Sync(ref distance);
		Sync(ref maxcombo);
		Sync(ref burstmode);
		Sync(ref fevercount);
		Sync(ref npccreated);
		Sync(ref npcdown);
		Sync(ref npcjumpdown);
		Sync(ref stars);
		Sync(ref coins);
		Sync(ref hearts);
        Sync(ref npchit);
		Sync(ref obstaclehit);
		Sync(ref revengeid);
        SyncEnd(false);
    }
}
