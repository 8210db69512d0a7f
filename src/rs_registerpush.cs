/*
 * Defines XProtocol message classes for push setup: registering and unregistering an id with an OS
 * type, sending a push with badge, sound, timer and text, and adding or removing a user in a push
 * group. Each constructor sets m_Protocol, and each Sync override syncs the fields in declaration
 * order between SyncBegin(false) and SyncEnd(false).
 */
using UnityEngine;

public class rq_register_push : XProtocol
{
	public string registeredId;	// 등록할 id. 1024자리 이내
	public sbyte osType;	// 운영체제. 0 : Android, 1 : iOS(Apple), 2 : S2Server

	public rq_register_push()
	{
		m_Protocol = PROTOCOL.RQ_REGISTER_PUSH;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref registeredId);
		Sync(ref osType);
		SyncEnd(false);
	}
}

public class rs_register_push : XProtocol
{
	/// <summary>
	/// Here success is 0 and failure is -1, unlike rs_use_coupon where 1 means success, so result
	/// checks cannot be shared between the two.
	/// </summary>
	public sbyte result;	// -1 : fail, 0 : success

	public rs_register_push()
	{
		m_Protocol = PROTOCOL.RS_REGISTER_PUSH;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		SyncEnd(false);
	}
}

public class rq_unregister_push : XProtocol
{
	public rq_unregister_push()
	{
		m_Protocol = PROTOCOL.RQ_UNREGISTER_PUSH;
	}

	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}

public class rs_unregister_push : XProtocol
{
	public sbyte result;	// -1 : fail, 0 : success

	public rs_unregister_push()
	{
		m_Protocol = PROTOCOL.RS_UNREGISTER_PUSH;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		SyncEnd(false);
	}
}

public class rq_send_push : XProtocol
{
	/// <summary>
	/// userid is a long and groupid an int, the same pair and order used by the two push group
	/// classes below.
	/// </summary>
	public long userid;
	public int groupid;
	public byte badge;	// 어플뱃지수, 0 : 아무 변화도 주지 않음
	public string sound;
	public int timeafter;	// 메시지를 받은 후 타이머를 적용하는 시간(sec)
	public string message;

	public rq_send_push()
	{
		m_Protocol = PROTOCOL.RQ_SEND_PUSH;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userid);
		Sync(ref groupid);
		Sync(ref badge);
		Sync(ref sound);
		Sync(ref timeafter);
		Sync(ref message);
		SyncEnd(false);
	}
}

public class rq_register_push_group : XProtocol
{
	/// <summary>
	/// Has the same two fields in the same order as rq_unregister_push_group, and the two classes
	/// differ only in their PROTOCOL value.
	/// </summary>
	public long userid;
	public int groupid;

	public rq_register_push_group()
	{
		m_Protocol = PROTOCOL.RQ_REGISTER_PUSH_GROUP;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userid);
		Sync(ref groupid);
		SyncEnd(false);
	}
}

public class rq_unregister_push_group : XProtocol
{
	public long userid;
	public int groupid;

	public rq_unregister_push_group()
	{
		m_Protocol = PROTOCOL.RQ_UNREGISTER_PUSH_GROUP;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userid);
		Sync(ref groupid);
		SyncEnd(false);
	}
}
