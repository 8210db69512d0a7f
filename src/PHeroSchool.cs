/*
 * Defines XProtocol message classes for school data: attack logs, ticket use and ticket counts,
 * tier rankings, weekly ranks and their confirmation, revenge and provoke notices, upgrade costs,
 * game parameters, a one-time discount event, paged ranker lists and a school vote. Each
 * constructor writes its PROTOCOL value into m_Protocol, and each Sync override runs
 * SyncBegin(false), one Sync call per field, then SyncEnd(false). The order of those calls is the
 * order in which the fields are processed, so adding, removing, reordering or retyping a field
 * changes that sequence. Lists of custom element types use the generic this.Sync<T> overload,
 * while built-in values and lists use plain Sync.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds one schoolid and a list of SchoolAttackLog entries, and the id is synced before the list.
/// </summary>
public class rs_school_history : XProtocol
{
	public uint schoolid;
	public List<SchoolAttackLog>logs;

	public rs_school_history()
	{
		m_Protocol = PROTOCOL.RS_SCHOOL_HISTORY;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		this.Sync<SchoolAttackLog>(ref logs);
		SyncEnd(false);
	}
}

/// <summary>
/// Carries two uint school ids, schoolid first and targetschoolid second, and because both have the
/// same type only the Sync order tells them apart.
/// </summary>
public class rq_use_schoolticket : XProtocol
{
	public uint schoolid;
	public uint targetschoolid;

	public rq_use_schoolticket()
	{
		m_Protocol = PROTOCOL.RQ_USE_SCHOOLTICKET;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		Sync(ref targetschoolid);
		SyncEnd(false);
	}
}

public class rs_use_schoolticket : XProtocol
{
	/// <summary>
	/// result and isrevenge are byte while boostvalue is sbyte, so boostvalue holds -128 to 127 and
	/// the other two hold 0 to 255, and the Sync overload used follows each field's declared type.
	/// </summary>
	public byte result;
	public uint targetschoolid;
	public sbyte boostvalue;
	public byte isrevenge;
	public rs_use_schoolticket()
	{
		m_Protocol = PROTOCOL.RS_USE_SCHOOLTICKET;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref targetschoolid);
		Sync(ref boostvalue);
		Sync(ref isrevenge);
		SyncEnd(false);
	}
}

/// <summary>
/// aggscore is a signed int while aggdistance and aggstars are uint, so only the score can be
/// negative, and rank is a byte from 0 to 255.
/// </summary>
public class rs_school_lastday_record : XProtocol
{
	public uint schoolid;
	public byte rank;
	public int aggscore;
	public uint aggdistance;
	public uint aggstars;
	
	public rs_school_lastday_record()
	{
		m_Protocol = PROTOCOL.RS_SCHOOL_LASTDAY_RECORD;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		Sync(ref rank);
		Sync(ref aggscore);
		Sync(ref aggdistance);
		Sync(ref aggstars);
		SyncEnd(false);
	}
}

public class rs_user_schoolticket : XProtocol
{
	/// <summary>
	/// freeticket is a byte holding 0 to 255 and paidticket a ushort holding 0 to 65535, and
	/// rs_user_glove repeats this pair with the same types after its remainsec.
	/// </summary>
	public byte freeticket;
	public ushort paidticket;
	
	public rs_user_schoolticket()
	{
		m_Protocol = PROTOCOL.RS_USER_SCHOOLTICKET;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref freeticket);
		Sync(ref paidticket);
		SyncEnd(false);
	}
}

/// <summary>
/// Has no fields, so Sync only brackets an empty body, and the constructor's PROTOCOL value is the
/// only data the class itself sets.
/// </summary>
public class rq_school_tier_rank : XProtocol
{
	public rq_school_tier_rank()
	{
		m_Protocol = PROTOCOL.RQ_SCHOOL_TIER_RANK;
	}

	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}

public class rs_school_tier_rank : XProtocol
{
	public byte tier;
	/// <summary>
	/// elem, middle and high are three schoolscore lists synced in that order after tier, so moving
	/// one Sync call changes which list receives which data.
	/// </summary>
	public List<schoolscore> elem;
	public List<schoolscore> middle;
	public List<schoolscore> high;
	
	public rs_school_tier_rank()
	{
		m_Protocol = PROTOCOL.RS_SCHOOL_TIER_RANK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref tier);
		this.Sync<schoolscore>(ref elem);
		this.Sync<schoolscore>(ref middle);
		this.Sync<schoolscore>(ref high);
		SyncEnd(false);
	}
}

public class rq_revenge_school : XProtocol
{
	public uint schoolid;
	public uint revengeid;

	public rq_revenge_school()
	{
		m_Protocol = PROTOCOL.RQ_REVENGE_SCHOOL;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		Sync(ref revengeid);
		SyncEnd(false);
	}
}

public class rs_revenge_school : XProtocol
{
	public byte result;
	public uint targetschoolid;
	public sbyte boostvalue;

	public rs_revenge_school()
	{
		m_Protocol = PROTOCOL.RS_REVENGE_SCHOOL;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref targetschoolid);
		Sync(ref boostvalue);
		SyncEnd(false);
	}
}

public class rq_lastweek_schoolrank : XProtocol
{
	public byte type;

	public rq_lastweek_schoolrank()
	{
		m_Protocol = PROTOCOL.RQ_LASTWEEK_SCHOOLRANK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref type);
		SyncEnd(false);
	}
}

public class rs_lastweek_schoolrank : XProtocol
{
	public byte result;
	public byte type;
	public byte tier;
	public List<schoolscorerank> scores;
	/// <summary>
	/// The rank fields differ in width: myrank is an int but myhighscorerank is a short, so the
	/// high-score rank tops out at 32767.
	/// </summary>
	public int myrank;
	public short myplaycount;
	public int myscore;
	public short myhighscorerank;
	public int myhighscore;
	public List<userrankscore2> aggscores;
	public List<userrankscore2> highscores;

	public rs_lastweek_schoolrank()
	{
		m_Protocol = PROTOCOL.RS_LASTWEEK_SCHOOLRANK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref type);
		Sync(ref tier);
		this.Sync<schoolscorerank>(ref scores);
		Sync(ref myrank);
		Sync(ref myplaycount);
		Sync(ref myscore);
		Sync(ref myhighscorerank);
		Sync(ref myhighscore);
		// aggscores is synced before highscores, and since both are userrankscore2 lists, swapping
		// these two lines would swap their contents without any type mismatch.
		this.Sync<userrankscore2>(ref aggscores);
		this.Sync<userrankscore2>(ref highscores);
		SyncEnd(false);
	}
}

public class rq_confirm_lastweek_schoolrank : XProtocol
{
	/// <summary>
	/// tier is synced before type here, while rs_lastweek_schoolrank syncs type before tier, so
	/// each class keeps its own order.
	/// </summary>
	public byte tier;
	public byte type;

	public rq_confirm_lastweek_schoolrank()
	{
		m_Protocol = PROTOCOL.RQ_CONFIRM_LASTWEEK_SCHOOLRANK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref tier);
		Sync(ref type);
		SyncEnd(false);
	}
}

public class rs_confirm_lastweek_schoolrank : XProtocol
{
	public byte result;
	public byte type;
	/// <summary>
	/// playcount and reqplaycount are both byte, so each is in the range 0 to 255.
	/// </summary>
	public byte playcount;
	public byte reqplaycount;	// 보상을 받기위해 충족이 필요한 플레이횟수 
	
	public rs_confirm_lastweek_schoolrank()
	{
		m_Protocol = PROTOCOL.RS_CONFIRM_LASTWEEK_SCHOOLRANK;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref type);
		Sync(ref playcount);
		Sync(ref reqplaycount);
		SyncEnd(false);
	}
}

public class rq_attack_history : XProtocol
{
	public uint schoolid;

	public rq_attack_history()
	{
		m_Protocol = PROTOCOL.RQ_ATTACK_HISTORY;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		SyncEnd(false);
	}
}

public class rs_attack_history : XProtocol
{
	public byte schooltype;
	public List<userattacklog> logs;
	public rs_attack_history()
	{
		m_Protocol = PROTOCOL.RS_ATTACK_HISTORY;
	}
	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schooltype);
		this.Sync<userattacklog>(ref logs);
		SyncEnd(false);
	}
}

public class rq_top_school_rankers : XProtocol
{
	public rq_top_school_rankers()
	{
		m_Protocol = PROTOCOL.RQ_TOP_SCHOOL_RANKERS;
	}
	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}

public class rs_top_school_rankers : XProtocol
{
	public List<schoolscorerank> rankers;
	public rs_top_school_rankers()
	{
		m_Protocol = PROTOCOL.RS_TOP_SCHOOL_RANKERS;
	}
	public override void Sync()
	{
		SyncBegin(false);
		this.Sync<schoolscorerank>(ref rankers);
		SyncEnd(false);
	}
}

public class rs_game_school_result : XProtocol
{
	/// <summary>
	/// The only field is a list of schoolscorerankchange, synced through the generic overload.
	/// </summary>
	public List<schoolscorerankchange> scores;
	
	public rs_game_school_result()
	{
		m_Protocol = PROTOCOL.RS_GAME_SCHOOL_RESULT;
	}
	public override void Sync()
	{
		SyncBegin(false);
		this.Sync<schoolscorerankchange>(ref scores);
		SyncEnd(false);
	}
}

public class rs_school_tierchange : XProtocol
{
	public byte newtier;

	public rs_school_tierchange()
	{
		m_Protocol = PROTOCOL.RS_SCHOOL_TIERCHANGE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref newtier);
		SyncEnd(false);
	}
}

public class rs_school_users : XProtocol
{
	/// <summary>
	/// schoolid is an int here, while rs_school_history, rq_use_schoolticket and several other
	/// classes in this file declare it uint, so copying between them needs a cast.
	/// </summary>
	public int schoolid;
	public List<long> users;

	public rs_school_users()
	{
		m_Protocol = PROTOCOL.RS_SCHOOL_USERS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		Sync(ref users);
		SyncEnd(false);
	}
}

public class rs_provoke_school : XProtocol
{
	public string sendername;
	public int senderschool;
	/// <summary>
	/// isrevenge is an sbyte here but a byte in rs_use_schoolticket, so the two fields are handled
	/// by different Sync overloads.
	/// </summary>
	public sbyte isrevenge;
	public sbyte msgid;

	public rs_provoke_school()
	{
		m_Protocol = PROTOCOL.RS_PROVOKE_SCHOOL;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref sendername);
		Sync(ref senderschool);
		Sync(ref isrevenge);
		Sync(ref msgid);
		SyncEnd(false);
	}
}

public class rq_upgradecosts : XProtocol
{
	public byte mycharconfigversion;

	public rq_upgradecosts()
	{
		m_Protocol = PROTOCOL.RQ_UPGRADECOSTS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref mycharconfigversion);
		SyncEnd(false);
	}
}

public class rs_upgradecosts : XProtocol
{
	/// <summary>
	/// avatarcount and petcount are synced as separate bytes ahead of the avatarcosts and petcosts
	/// lists, and nothing in this class derives them from the list sizes.
	/// </summary>
	public byte version;
	public byte avatarcount;
	public byte petcount;
	public List<short> avatarcosts;
	public List<short> petcosts;
	public ushort abilitybase;
	public ushort abilityinc;
	/// <summary>
	/// The two pet upgrade lists have different element types, ushort for the base list and byte
	/// for the increment list, so each is limited to its own range.
	/// </summary>
	public List<ushort> petupgradecostbase;
	public List<byte> petupgradecostinc;

	public rs_upgradecosts()
	{
		m_Protocol = PROTOCOL.RS_UPGRADECOSTS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref version);
		Sync(ref avatarcount);
		Sync(ref petcount);
		Sync(ref avatarcosts);
		Sync(ref petcosts);
		Sync(ref abilitybase);
		Sync(ref abilityinc);
		Sync(ref petupgradecostbase);
		Sync(ref petupgradecostinc);
		SyncEnd(false);
	}
}

public class rq_game_param : XProtocol
{
	/// <summary>
	/// abilityversion and miscversion are bytes, the same type as the version field that
	/// rs_ability_param and rs_misc_param each sync first.
	/// </summary>
	public byte abilityversion;
	public byte miscversion;

	public rq_game_param()
	{
		m_Protocol = PROTOCOL.RQ_GAME_PARAM;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref abilityversion);
		Sync(ref miscversion);
		SyncEnd(false);
	}
}

public class rs_ability_param : XProtocol
{
	public byte version;
	public List<abilityparam>levels;

	public rs_ability_param()
	{
		m_Protocol = PROTOCOL.RS_ABILITY_PARAM;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref version);
		this.Sync<abilityparam>(ref levels);		
		SyncEnd(false);
	}
}

public class rq_experience_game_start : XProtocol
{
	/// <summary>
	/// charid, petid1 and petid2 are single bytes synced in declaration order.
	/// </summary>
	public byte charid;
	public byte petid1;
	public byte petid2;

	public rq_experience_game_start()
	{
		m_Protocol = PROTOCOL.RQ_EXPERIENCE_GAME_START;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref charid);
		Sync(ref petid1);
		Sync(ref petid2);
		SyncEnd(false);
	}
}

public class rs_misc_param : XProtocol
{
	public byte version;
	public List<sbyte> avataropenlevel;
	/// <summary>
	/// A fixed three-element array created with the object; no length is synced for it, so its size
	/// comes only from this allocation.
	/// </summary>
	public byte[] schoolopenlevel = new byte[3];

	public rs_misc_param()
	{
		m_Protocol = PROTOCOL.RS_MISC_PARAM;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref version);
		Sync(ref avataropenlevel);
		// The loop syncs one byte per element, so with Length 3 it calls Sync for indices 0, 1 and
		// 2, and assigning an array of another length changes how many Sync calls run.
		for (int i = 0; i < schoolopenlevel.Length; ++i)
		{
			Sync(ref schoolopenlevel[i]);
		}
		SyncEnd(false);
	}
}

public class rs_onetime_discount_event : XProtocol
{
	public string type;			// 테이블의 열거형 이름을 문자열로 전송.
	public sbyte discountrate;
	public int curtime;
	/// <summary>
	/// remainsec is a short, so it holds at most 32767 seconds, about 9 hours, while curtime is an
	/// int.
	/// </summary>
	public short remainsec;
	public string url;			// 아이템 판매 url

	public rs_onetime_discount_event()
	{
		m_Protocol = PROTOCOL.RS_ONETIME_DISCOUNT_EVENT;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref type);
		Sync(ref discountrate);
		Sync(ref curtime);
		Sync(ref remainsec);
		Sync(ref url);
		SyncEnd(false);
	}
}

public class rq_response_onetimesale_event : XProtocol
{
	public sbyte response;		// 0 : skip
								// 1 : buy
	public string type;

	public rq_response_onetimesale_event()
	{
		m_Protocol = PROTOCOL.RQ_RESPONSE_ONETIMESALE_EVENT;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref response);
		Sync(ref type);
		SyncEnd(false);
	}
}

public class rs_response_onetimesale_event : XProtocol
{
	/// <summary>
	/// result is an sbyte synced before the type string, matching the type field of
	/// rq_response_onetimesale_event.
	/// </summary>
	public sbyte result;

	public string type;

	public rs_response_onetimesale_event()
	{
		m_Protocol = PROTOCOL.RS_RESPONSE_ONETIMESALE_EVENT;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref type);
		SyncEnd(false);
	}
}

public class rq_school_scores2 : XProtocol
{
	public uint schoolid;
	/// <summary>
	/// lasttime is a uint, the same type as the lasttime that rs_school_scores2 and
	/// rs_tier_school_scores declare.
	/// </summary>
	public uint lasttime;

	public rq_school_scores2()
	{
		m_Protocol = PROTOCOL.RQ_SCHOOL_SCORES2;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		Sync(ref lasttime);
		SyncEnd(false);
	}
}

public class rs_school_scores2 : XProtocol
{
	public byte info;
	public uint lasttime;
	public List<schoolscore> scores;
	public List<long> representusers;
	public List<userrankscore> rankers;
	public uint nexttierschool;

	public rs_school_scores2()
	{
		m_Protocol = PROTOCOL.RS_SCHOOL_SCORES2;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref info);
		Sync(ref lasttime);
		// The two generic lists, schoolscore and userrankscore, sit around representusers, a
		// List<long> that goes through plain Sync, and nexttierschool is synced only after all
		// three lists.
		this.Sync<schoolscore>(ref scores);
		Sync(ref representusers);
		this.Sync<userrankscore>(ref rankers);
		Sync(ref nexttierschool);
		SyncEnd(false);
	}
}


public class rs_user_glove : XProtocol
{
	/// <summary>
	/// remainsec is an int here, unlike the short remainsec of rs_onetime_discount_event.
	/// </summary>
	public int remainsec;
	public byte freeticket;
	public ushort paidticket;

	public rs_user_glove()
	{
		m_Protocol = PROTOCOL.RS_USER_GLOVE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref remainsec);
		Sync(ref freeticket);
		Sync(ref paidticket);
		SyncEnd(false);
	}
}

public class rq_country_top3rankers: XProtocol
{
	public rq_country_top3rankers()
	{
		m_Protocol = PROTOCOL.RQ_COUNTRY_TOP3RANKERS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}

public class rs_country_top3rankers : XProtocol
{
	public List<schoolscore> scores;

	public rs_country_top3rankers()
	{
		m_Protocol = PROTOCOL.RS_COUNTRY_TOP3RANKERS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		this.Sync<schoolscore>(ref scores);
		SyncEnd(false);
	}
}

public class rq_get_school_rankers : XProtocol
{
	public byte type;	// 0 : 전체, 1 : 해당학교
	public int schoolid;
	/// <summary>
	/// startindex is an int and count a short here, while rs_get_school_rankers declares startindex
	/// as a short, so an index above 32767 fits this field but not that one.
	/// </summary>
	public int startindex;
	public short count;

	public rq_get_school_rankers()
	{
		m_Protocol = PROTOCOL.RQ_GET_SCHOOL_RANKERS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref type);
		Sync(ref schoolid);
		Sync(ref startindex);
		Sync(ref count);
		SyncEnd(false);
	}
}

public class rs_get_school_rankers : XProtocol
{
	public byte type;	// 0 : 전체, 1 : 해당학교
	public int schoolid;
	public short startindex;
	/// <summary>
	/// totalcount and myrank are shorts, each ranging from -32768 to 32767, while myscore is an
	/// int.
	/// </summary>
	public short totalcount;
	public short myrank;
	public int myscore;
	public List<userrankscore2> users;

	public rs_get_school_rankers()
	{
		m_Protocol = PROTOCOL.RS_GET_SCHOOL_RANKERS;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref type);
		Sync(ref schoolid);
		Sync(ref startindex);
		Sync(ref totalcount);
		Sync(ref myrank);
		Sync(ref myscore);
		this.Sync<userrankscore2>(ref users);
		SyncEnd(false);
	}
}

public class rs_recommend_expr_avatar : XProtocol
{
	public string type;
	public string info;

	public rs_recommend_expr_avatar()
	{
		m_Protocol = PROTOCOL.RS_RECOMMEND_EXPR_AVATAR;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref type);
		Sync(ref info);
		SyncEnd(false);
	}
}

public class rq_tier_school_scores : XProtocol
{
	public byte schooltype;	// 0 : elem, 1 : middle, 2 : high
	public uint lasttime;

	public rq_tier_school_scores()
	{
		m_Protocol = PROTOCOL.RQ_TIER_SCHOOL_SCORES;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schooltype);
		Sync(ref lasttime);
		SyncEnd(false);
	}
}

public class rs_tier_school_scores : XProtocol
{
	public byte schooltype;	// 0 : elem, 1 : middle, 2 : high
	public byte matchtier;	// 0 : all, n : tier n
	public byte clearlist;	// 0 : list add, 1 : list clear + list add
	/// <summary>
	/// lasttime is synced after the three flag bytes and before the schoolscore list.
	/// </summary>
	public uint lasttime;
	public List<schoolscore> scores;

	public rs_tier_school_scores()
	{
		m_Protocol = PROTOCOL.RS_TIER_SCHOOL_SCORES;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schooltype);
		Sync(ref matchtier);
		Sync(ref clearlist);
		Sync(ref lasttime);
		this.Sync<schoolscore>(ref scores);
		SyncEnd(false);
	}
}

public class rs_unreg_school : XProtocol
{
	public byte result;
	public uint schoolid;

	public rs_unreg_school()
	{
		m_Protocol = PROTOCOL.RS_UNREG_SCHOOL;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref schoolid);
		SyncEnd(false);
	}
}

public class rq_send_kingofschool_ladder : XProtocol
{
	public rq_send_kingofschool_ladder()
	{
		m_Protocol = PROTOCOL.RQ_SEND_KINGOFSCHOOL_LADDER;
	}

	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}

public class rs_send_kingofschool_ladder : XProtocol
{
	/// <summary>
	/// reqvote is a byte, elimdate a uint and votedschoolid an int, and the schoolscorerank list
	/// comes last, after all five scalars.
	/// </summary>
	public byte reqvote;
	public int curround;			// 0이면, 게임종료
	public int maxround;
	public uint elimdate;
	public int votedschoolid;
	public List<schoolscorerank> schools;

	public rs_send_kingofschool_ladder()
	{
		m_Protocol = PROTOCOL.RS_SEND_KINGOFSCHOOL_LADDER;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref reqvote);
		Sync(ref curround);
		Sync(ref maxround);
		Sync(ref elimdate);
		Sync(ref votedschoolid);
		this.Sync<schoolscorerank>(ref schools);
		SyncEnd(false);
	}
}

public class rq_vote_kingofschool : XProtocol
{
	public int schoolid;

	public rq_vote_kingofschool()
	{
		m_Protocol = PROTOCOL.RQ_VOTE_KINGOFSCHOOL;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		SyncEnd(false);
	}
}

public class rq_school_bingo_rank : XProtocol
{
	public rq_school_bingo_rank()
	{
		m_Protocol = PROTOCOL.RQ_SCHOOL_BINGO_RANK;
	}

	public override void Sync()
	{
		SyncBegin(false);
		SyncEnd(false);
	}
}

public class rs_school_bingo_rank : XProtocol
{
	/// <summary>
	/// schools and mine are both schoolscorerank lists synced in that order, so the types alone do
	/// not tell them apart.
	/// </summary>
	public List<schoolscorerank> schools;
	public List<schoolscorerank> mine;

	public rs_school_bingo_rank()
	{
		m_Protocol = PROTOCOL.RS_SCHOOL_BINGO_RANK;
	}

	public override void Sync()
	{
		SyncBegin(false);
		this.Sync<schoolscorerank>(ref schools);
		this.Sync<schoolscorerank>(ref mine);
		SyncEnd(false);
	}
}

/// <summary>
/// Has the same single int schoolid as rq_vote_kingofschool, and only the PROTOCOL value set in the
/// constructor differs.
/// </summary>
public class rs_vote_kingofschool : XProtocol
{
	public int schoolid;

	public rs_vote_kingofschool()
	{
		m_Protocol = PROTOCOL.RS_VOTE_KINGOFSCHOOL;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref schoolid);
		SyncEnd(false);
	}
}
