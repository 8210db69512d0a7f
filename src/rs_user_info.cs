/*
 * Tagged RS_USER_INFO. Sync first passes nine 32-bit scalars, Level through SelectCharID; Level,
 * Rank, Exp, LiveDay and SelectCharID are unsigned and the other four are signed. It then passes
 * three lists: CharList of CharInfo, HistoryList of HistoryInfo and UserItemList of ItemData. The
 * lists have no initializers and come after every scalar.
 */
using System.Collections.Generic;

public class rs_user_info : XProtocol
{
	public uint Level;
  	public uint Rank;
    public uint Exp;
    public int ExpPersent;
    public int LuckyValue;
    public int StressValue;
    public int HP_Value;
    public uint LiveDay;
    public uint SelectCharID;

    public List<CharInfo> CharList;

    public List<HistoryInfo> HistoryList;

    public List<ItemData> UserItemList;

    public rs_user_info()
    { 
		m_Protocol = PROTOCOL.RS_USER_INFO;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref Level);
		Sync(ref Rank);
        Sync(ref Exp);
        Sync(ref ExpPersent);
        Sync(ref LuckyValue);
        Sync(ref StressValue);
        Sync(ref HP_Value);
        Sync(ref LiveDay);
        Sync(ref SelectCharID);
        Sync(ref CharList);
        Sync(ref HistoryList);
        Sync(ref UserItemList);
        SyncEnd(false);
    }
}
