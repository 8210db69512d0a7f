/*
 * Two XProtocol messages carrying text to show: rs_messagebox with a type, header, message and two
 * command strings, and rs_messagetoast with a message and a period.
 */
using UnityEngine;

public class rs_messagebox : XProtocol
{
	public sbyte type;		// 0 = Confirm, 1 = YesNo, 2 = UserDefine
	public string header;
	public string message;
	public string okcmd;
	public string cancelcmd;

	public rs_messagebox()
	{
		m_Protocol = PROTOCOL.RS_MESSAGEBOX;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref type);
		Sync(ref header);
		Sync(ref message);
		// Both commands are strings, so only this Sync order keeps okcmd and cancelcmd apart.
		Sync(ref okcmd);
		Sync(ref cancelcmd);
		SyncEnd(false);
	}
}

public class rs_messagetoast : XProtocol
{
	public string message;
	public int period;	// 초단위

	public rs_messagetoast()
	{
		m_Protocol = PROTOCOL.RS_MESSAGETOAST;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref message);
		Sync(ref period);
		SyncEnd(false);
	}
}
