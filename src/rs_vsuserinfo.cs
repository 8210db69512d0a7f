/*
 * Defines XProtocol message classes that look up nicknames and profile urls by lists of user ids.
 * Other classes choose a side in an event with left and right labels, an event id and an end time,
 * carry the side score, and send two flag-style requests. Each Sync override syncs the fields in
 * declaration order between SyncBegin(false) and SyncEnd(false), and each constructor sets the
 * matching PROTOCOL value.
 */
using UnityEngine;
using System.Collections.Generic;

public class rq_get_nickname : XProtocol
{
	public List<long> userids;

	public rq_get_nickname()
	{
		m_Protocol = PROTOCOL.RQ_GET_NICKNAME;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userids);
		SyncEnd(false);
	}
}

public class rs_get_nickname : XProtocol
{
	public List<long> userids;
	/// <summary>
	/// userids and nicknames are separate lists synced one after the other, and this class does not
	/// check that their lengths match.
	/// </summary>
	public List<string> nicknames;

	public rs_get_nickname()
	{
		m_Protocol = PROTOCOL.RS_GET_NICKNAME;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userids);
		Sync(ref nicknames);
		SyncEnd(false);
	}
}

public class rq_get_profileurls : XProtocol
{
	public List<long> userids;

	public rq_get_profileurls()
	{
		m_Protocol = PROTOCOL.RQ_GET_PROFILEURLS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userids);
		SyncEnd(false);
	}
}

public class rs_get_profileurls : XProtocol
{
	public List<long> userids;
	public List<string> urls;

	public rs_get_profileurls()
	{
		m_Protocol = PROTOCOL.RS_GET_PROFILEURLS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userids);
		Sync(ref urls);
		SyncEnd(false);
	}
}

public class rq_select_side_confirm : XProtocol
{
	/// <summary>
	/// Carries the same left, right, eventid and endtime fields as rs_select_side, in the same
	/// order, but without myside.
	/// </summary>
	public string left;
	public string right;
	public int eventid;
	public int endtime;

	public rq_select_side_confirm()
	{
		m_Protocol = PROTOCOL.RQ_SELECT_SIDE_CONFIRM;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref left);
		Sync(ref right);
		Sync(ref eventid);
		Sync(ref endtime);
		SyncEnd(false);
	}
}

public class rq_select_side : XProtocol
{
	public sbyte side;

	public rq_select_side()
	{
		m_Protocol = PROTOCOL.RQ_SELECT_SIDE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref side);
		SyncEnd(false);
	}
}

public class rs_select_side : XProtocol
{
	public string left;
	public string right;
	public sbyte myside;
	public int eventid;
	public int endtime;

	public rs_select_side()
	{
		m_Protocol = PROTOCOL.RS_SELECT_SIDE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref left);
		Sync(ref right);
		Sync(ref myside);
		Sync(ref eventid);
		Sync(ref endtime);
		SyncEnd(false);
	}
}

public class rs_side_score : XProtocol
{
	/// <summary>
	/// myside is a byte here but an sbyte in rs_select_side.
	/// </summary>
	public byte myside;
	public float leftscore;
	/// <summary>
	/// A bit test such as (flags &amp; 0x80) != 0 reads the mode; for flags 0x81 the result is
	/// 0x80, so the bit counts as set whatever the low bits hold.
	/// </summary>
	public byte flags;	// 0x80 set : result ui popup mode

	public rs_side_score()
	{
		m_Protocol = PROTOCOL.RS_SIDE_SCORE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref myside);
		this.Sync<float>(ref leftscore);
		Sync(ref flags);
		SyncEnd(false);
	}
}

public class rq_confirm_centurybattle : XProtocol
{
	public rq_confirm_centurybattle()
	{
		m_Protocol = PROTOCOL.RQ_CONFIRM_CENTURYBATTLE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}

public class rq_change_openinfotopublic : XProtocol
{
	public byte open;	// 1 if open    

	public rq_change_openinfotopublic()
	{
		m_Protocol = PROTOCOL.RQ_CHANGE_OPENINFOTOPUBLIC;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref open);
		SyncEnd(false);
	}
}
