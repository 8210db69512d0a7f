/*
 * Response tagged RS_LOGIN_OK; Sync handles coin, timer values, gem and gamemoney, an items list,
 * several counters, flags and abilityLevel, in declaration order.
 */
using System.Collections.Generic;

public class rs_login_ok : XProtocol {
	public ushort			coin;
	public int				rechargetime;
	public ushort			remainsec;
	public int				notused;
	public int				gem;
	public int				gamemoney;
	public List<int>		items;
	public byte				heartsendperiod;
	public byte				invitecount;
	public ushort			gachabox;
	public byte				gachapoint;
	public ushort			todaygachapoint;
	public uint				flags;
	/// <summary>
	/// The array is preallocated with three elements, so the loop in Sync handles exactly three
	/// bytes unless the array is replaced with one of another length.
	/// </summary>
	public byte[]			abilityLevel = new byte[3];

	public rs_login_ok() {
		m_Protocol	= PROTOCOL.RS_LOGIN_OK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref coin);
		Sync(ref rechargetime);
		Sync(ref remainsec);
		Sync(ref notused);
		Sync(ref gem);
		Sync(ref gamemoney);
		// The items list is synced with a single call as a whole list, whereas abilityLevel below
		// is handled one element at a time.
		Sync(ref items);
		Sync(ref heartsendperiod);
		Sync(ref invitecount);
		Sync(ref gachabox);
		Sync(ref gachapoint);
		Sync(ref todaygachapoint);
		Sync(ref flags);
		for (int i = 0; i < abilityLevel.Length; ++i) {
			Sync(ref abilityLevel[i]);
		}
		SyncEnd(false);
	}
}
