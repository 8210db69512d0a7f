/*
 * Response tagged RS_BUYITEM; Sync handles itemcode, the sbyte result and the byte Type, then
 * ItemIndex, gem and gamemoney as ints, in that order.
 */
using System;

public class rs_buyitem : XProtocol {
	public string	itemcode;
	public sbyte	result;
	public byte		Type;
	public int		ItemIndex;
	public int		gem;
	public int		gamemoney;

	public rs_buyitem() {
		m_Protocol	= PROTOCOL.RS_BUYITEM;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref itemcode);
		Sync(ref result);
		Sync(ref Type);
		Sync(ref ItemIndex);
		Sync(ref gem);
		Sync(ref gamemoney);
		SyncEnd(false);
	}
}
