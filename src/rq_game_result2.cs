/// <summary>
/// Tagged RQ_GAME_RESULT2. Sync passes the scalar fields in declared order between SyncBegin(false)
/// and SyncEnd(false), and it handles two arrays element by element. The resurrect bytes follow
/// magnet, and the reserved sbytes follow bingocard. The loops pass no count, so the number of Sync
/// calls depends on the arrays the caller assigned; for example, three resurrect entries and two
/// reserved entries add five calls. Neither array has an initializer, so both must be set before
/// Sync runs, or reading Length throws NullReferenceException.
/// </summary>
public class rq_game_result2 : XProtocol
{
	public ulong resultseq;
	public int score;
	public int scorexored;
	public short gamemoney;
	public short gamemoneyxored;
	public byte charid;
	public byte petid1;
	public byte petid2;
	public byte overtakes;
	public ushort playtime;
	public byte giveup;
	public byte relaycharid;
	public uint distance;
	public byte maxcombo;
	public byte burstmode;
	public byte fevercount;
	public ushort npccreated;
	public ushort npcdown;
	public ushort npcjumpdown;
	public ushort stars;
	public ushort coins;
    public ushort coinpacks;
    public byte hearts;
    public byte npchit;
    public byte obstaclehit;
	public byte jetballoon;
	public byte magnet;
	public byte[] resurrect;
    public byte bingocard;
	public sbyte[] reserved;

    public rq_game_result2() { 
		m_Protocol = PROTOCOL.RQ_GAME_RESULT2;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref resultseq);
        Sync(ref score);
		Sync(ref scorexored);
        Sync(ref gamemoney);
		Sync(ref gamemoneyxored);
        Sync(ref charid);
        Sync(ref petid1);
		Sync(ref petid2);
		Sync(ref overtakes);
		Sync(ref playtime);
		Sync(ref giveup);
		Sync(ref relaycharid);
		Sync(ref distance);
		Sync(ref maxcombo);
		Sync(ref burstmode);
		Sync(ref fevercount);
		Sync(ref npccreated);
		Sync(ref npcdown);
		Sync(ref npcjumpdown);
		Sync(ref stars);
		Sync(ref coins);
        Sync(ref coinpacks);
		Sync(ref hearts);
        Sync(ref npchit);
		Sync(ref obstaclehit);
		Sync(ref jetballoon);
		Sync(ref magnet);
		for(int i=0; i<resurrect.Length; i++)
			Sync(ref resurrect[i]);
        Sync(ref bingocard);
		for(int i=0; i<reserved.Length; i++)
			Sync(ref reserved[i]);
        SyncEnd(false);
    }
}
