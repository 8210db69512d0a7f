/*
 * Defines XProtocol message classes that carry friend user ids with seconds and scores, nicknames
 * and schools by user id, a coupon code and its gem result, and inviter lists. Each constructor
 * stores its PROTOCOL value in m_Protocol. Each Sync override runs SyncBegin(false), one Sync call
 * per field, then SyncEnd(false), so the order of those calls is the order of the fields in the
 * message.
 */
using System.Collections.Generic;

public class rs_friend_overtakeme : XProtocol
{
	/// <summary>
	/// friends, remainsecs and scores are three separate lists, each passed to Sync on its own, and
	/// this class does not check that their lengths match.
	/// </summary>
	public List<long> friends;
	public List<int> remainsecs;
	public List<int> scores;	// 해당 스타일에 대한 점수

	public rs_friend_overtakeme()
	{
		m_Protocol = PROTOCOL.RS_FRIEND_OVERTAKEME;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref friends);
		Sync(ref remainsecs);
		Sync(ref scores);
		SyncEnd(false);
	}
}

public class rs_reovertake_friend : XProtocol
{
	public int myscore;
	public List<userscore> scores;

	public rs_reovertake_friend()
	{
		m_Protocol = PROTOCOL.RS_REOVERTAKE_FRIEND;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref myscore);
		// A list of the custom userscore type goes through the generic this.Sync<T> overload,
		// while lists of built-in numbers use plain Sync.
		this.Sync<userscore>(ref scores);
		SyncEnd(false);
	}
}

public class rq_get_nicknameschool : XProtocol
{
	public List<long> userids;

	public rq_get_nicknameschool()
	{
		m_Protocol = PROTOCOL.RQ_GET_NICKNAMESCHOOL;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userids);
		SyncEnd(false);
	}
}

public class rs_get_nicknameschool : XProtocol
{
	public List<long> userids;
	public List<string> nicknames;
	public List<int> schools;

	public rs_get_nicknameschool()
	{
		m_Protocol = PROTOCOL.RS_GET_NICKNAMESCHOOL;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userids);
		Sync(ref nicknames);
		Sync(ref schools);
		SyncEnd(false);
	}
}

public class rq_use_coupon : XProtocol
{
	public string couponcode;
	public rq_use_coupon()
	{
		m_Protocol = PROTOCOL.RQ_USE_COUPON;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref couponcode);
		SyncEnd(false);
	}
}

public class rs_use_coupon : XProtocol
{
	public sbyte result;	// 1 if success
	public int gem;
	public rs_use_coupon()
	{
		m_Protocol = PROTOCOL.RS_USE_COUPON;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref gem);
		SyncEnd(false);
	}
}

public class rq_get_inviter_list : XProtocol
{
	public rq_get_inviter_list()
	{
		m_Protocol = PROTOCOL.RQ_GET_INVITER_LIST;
	}
	public override void Sync()
	{
		// Has no fields, so Sync only brackets an empty body, and the constructor's PROTOCOL value
		// is the only data the class itself sets.
		SyncBegin(false);
		SyncEnd(false);
	}
}

public class rs_get_inviter_list : XProtocol
{
	public List<long> inviters;
	public List<int> diffsecs;	// 초단위. 서버 현재시간과의 차이값
	public rs_get_inviter_list()
	{
		m_Protocol = PROTOCOL.RS_GET_INVITER_LIST;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref inviters);
		Sync(ref diffsecs);
		SyncEnd(false);
	}
}
