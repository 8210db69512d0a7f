/// <summary>
/// Tagged RS_PLAY_HISTORY, this class holds fourteen numeric fields, and Sync passes them in
/// declared order between SyncBegin(false) and SyncEnd(false). The six max fields come first, with
/// widths ranging from byte to uint. The six agg fields follow, all of them uint, and the two
/// ushort counts, playcount and schoolplaycount, come last. Changing any field's type selects a
/// different Sync overload.
/// </summary>
public class rs_play_history : XProtocol
{
	public uint maxscore;
    public uint maxdistance;
    public byte maxnpcdown;
    public byte maxfever;
    public byte maxcombo;
    public ushort maxcoins;
    public uint aggscore;
    public uint aggdistance;
    public uint aggnpcdown;
    public uint aggfever;
    public uint aggcombo;
    public uint aggcoins;
    public ushort playcount;
    public ushort schoolplaycount;


    public rs_play_history()
    { 
		m_Protocol = PROTOCOL.RS_PLAY_HISTORY;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref maxscore);
        Sync(ref maxdistance);
        Sync(ref maxnpcdown);
        Sync(ref maxfever);
        Sync(ref maxcombo);
        Sync(ref maxcoins);
        Sync(ref aggscore);
        Sync(ref aggdistance);
        Sync(ref aggnpcdown);
        Sync(ref aggfever);
        Sync(ref aggcombo);
        Sync(ref aggcoins);
        Sync(ref playcount);
        Sync(ref schoolplaycount);
        SyncEnd(false);
    }
}
