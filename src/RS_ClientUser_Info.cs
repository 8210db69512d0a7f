using System;
using System.Collections.Generic;

/// <summary>
/// The player's record as the client keeps it (GameManager.PlayerData). The lists are fields
/// because GameManager fills them by ref from the saved buffers.
/// </summary>
public class RS_ClientUser_Info
{
	public uint Level;
	public uint Rank;
	public uint Exp;
	public uint LiveDay;
	public uint BestLiveDay;
	public uint SelectCharID;

	public int HP_Value;
	public int StressValue;
	public int LuckyValue;
	public int ExpPersent;
	public int QuestLiveCount;
	public int QuestDeadCount;
	public int QuestStarCount;
	public int QuestEventCount;
	public int QuestRewardCount;
	public int RewardValue;
	public int AddCharEffectValue;

	public List<ClientQuestData> UserQuestList = new List<ClientQuestData>();
	public List<ClientThemaData> UserThemaList = new List<ClientThemaData>();
	public List<ClientItemData> UserItemList = new List<ClientItemData>();
	public List<ClientActiveItemData> UserActiveItemList = new List<ClientActiveItemData>();
	public List<int> UserDeadList = new List<int>();
}

/// <summary>
/// One quest: its QuestDataTable id and 1 once it is complete.
/// </summary>
[Serializable]
public class ClientQuestData
{
	public int QuestData;
	public int Value;
}

/// <summary>
/// A theme (package) the player owns and its level.
/// </summary>
[Serializable]
public class ClientThemaData
{
	public long PackageID;
	public int Level;
}

/// <summary>
/// An owned item.
/// </summary>
[Serializable]
public class ClientItemData
{
	public ItemData ItemData;

	public ClientItemData(ItemData Data)
	{
		ItemData = Data;
	}
}

/// <summary>
/// An owned item that is placed (in use).
/// </summary>
[Serializable]
public class ClientActiveItemData
{
	public int ItemID;
}
