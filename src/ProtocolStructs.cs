using System;
using System.Runtime.InteropServices;

// Element records of the socket messages' lists and single records (see the rs_/rq_ classes and
// PHeroSchool/PFriends/PNewComicsStage/Protocols). Each goes on the wire as its raw Pack = 1 bytes
// through XProtocol.Sync<T>, so the field order and widths below are the wire layout. No code
// reads these fields.

// The names are the protocol's own, lower case as the message classes use them.
#pragma warning disable 8981

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct schoolscore
{
	public UInt32 schoolid;
	public Int32 score;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct schoolscorerank
{
	public UInt32 schoolid;
	public Int32 score;
	public Int32 rank;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct schoolscorerankchange
{
	public UInt32 schoolid;
	public Int32 rank;
	public Int32 prevrank;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct userrankscore
{
	public Int64 userkey;
	public Int32 score;
	public Int32 rank;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct userrankscore2
{
	public Int64 userkey;
	public UInt32 schoolid;
	public Int32 score;
	public Int32 rank;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct userattacklog
{
	public Int64 userkey;
	public UInt32 schoolid;
	public Int32 score;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SchoolAttackLog
{
	public UInt32 schoolid;
	public Int64 userkey;
	public Int32 score;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct userscore
{
	public Int64 userkey;
	public Int32 score;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct abilityparam
{
	public Byte level;
	public Int32 value;
	public Int32 cost;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct StageInfo
{
	public Int32 stageid;
	public Byte cleared;
	public Byte starcount;
	public Int32 score;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct papercarddata
{
	public Int32 cardid;
	public Int32 count;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Buy_ItemData
{
	public Int32 itemid;
	public Byte costtype;
	public Int32 cost;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CharInfo
{
	public UInt32 CharID;
	public UInt32 Level;
	public UInt32 Exp;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct HistoryInfo
{
	public UInt32 LiveDay;
	public Int32 DeadID;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct cashiteminfo
{
	public Int32 itemid;
	public Int32 price;
	public Int32 amount;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct shopiteminfo
{
	public Int32 itemid;
	public Byte costtype;
	public Int32 price;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct eventiteminfo
{
	public Int32 eventid;
	public Int32 itemid;
	public Int32 price;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RewardInfo
{
	public Byte type;
	public Int32 value;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FriendInfo
{
	public Int64 userkey;
	public Byte status;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct messagedata
{
	public Int32 msgid;
	public Int64 senderkey;
	public Byte type;
	public Int32 value;
}
