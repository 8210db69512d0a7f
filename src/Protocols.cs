/*
 * Defines the message classes built on XProtocol. Each constructor binds a PROTOCOL code to
 * m_Protocol. Each Sync override brackets its fields between SyncBegin(false) and SyncEnd(false)
 * and passes them, one at a time, to the base Sync overloads; classes without fields call the
 * bracket alone. The order of the Sync calls decides the layout, and declaration order does not.
 * Fixed arrays are walked element by element, and no length is passed by this code, so both sides
 * must agree on each array's size.
 */
using System.Collections.Generic;

/// <summary>
/// Holds a single long. The shape used here, begin, one Sync per field, end, is repeated by every
/// class below.
/// </summary>
public class rq_invitee_select_friend : XProtocol {
  public long inviter;

  public rq_invitee_select_friend() {
    // The code is set in the constructor, so every instance already carries it before Sync is
    // called.
    m_Protocol = PROTOCOL.RQ_INVITEE_SELECT_FRIEND;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref inviter);
    SyncEnd(false);
  }
}

/// <summary>
/// Has the same single-long layout as rq_extbill_gem; only the PROTOCOL code tells the two apart.
/// </summary>
public class rq_free_gem : XProtocol {
  public long userid;

  public rq_free_gem() {
    m_Protocol = PROTOCOL.RQ_FREE_GEM;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    SyncEnd(false);
  }
}

/// <summary>
/// Has no fields, so the message is identified by its PROTOCOL code alone.
/// </summary>
public class rq_free_gem_all : XProtocol {
  public rq_free_gem_all() {
    m_Protocol = PROTOCOL.RQ_FREE_GEM_ALL;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

/// <summary>
/// Fields are handled as sbyte, sbyte, int. rs_extbill_gem uses the identical layout.
/// </summary>
public class rs_free_gem : XProtocol {

  public sbyte result;

  public sbyte chargetype;

  public int gem;

  public rs_free_gem() {
    m_Protocol = PROTOCOL.RS_FREE_GEM;
  }

  public override void Sync() {
    SyncBegin(false);
    // result comes first, as in every other class here that has a result field.
    Sync(ref result);
    Sync(ref chargetype);
    Sync(ref gem);
    SyncEnd(false);
  }
}

public class rq_event_counter : XProtocol {
  public sbyte eventtype;

  public rq_event_counter() {
    m_Protocol = PROTOCOL.RQ_EVENT_COUNTER;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref eventtype);
    SyncEnd(false);
  }
}

/// <summary>
/// Repeats rq_event_counter's sbyte eventtype and adds an int counter after it.
/// </summary>
public class rs_event_counter : XProtocol {
  public sbyte eventtype;

  public int counter;

  public rs_event_counter() {
    m_Protocol = PROTOCOL.RS_EVENT_COUNTER;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref eventtype);
    Sync(ref counter);
    SyncEnd(false);
  }
}

public class rq_bingo_status : XProtocol {
  public rq_bingo_status() {
    m_Protocol = PROTOCOL.RQ_BINGO_STATUS;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

/// <summary>
/// Handles seven values in this order: boardindex, cardcount[0..1], then bingomask[0..3]. The loops
/// use Length, so assigning an array of another size changes how many values Sync handles.
/// </summary>
public class rs_bingo_status : XProtocol {

  public short boardindex;

  public short[] cardcount = new short[2];

  public int[] bingomask = new int[4];

  public rs_bingo_status() {
    m_Protocol = PROTOCOL.RS_BINGO_STATUS;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref boardindex);
    for (int i = 0; i < cardcount.Length; i++) {
      Sync(ref this.cardcount[i]);
    }
    for (int i = 0; i < bingomask.Length; i++) {
      Sync(ref this.bingomask[i]);
    }
    SyncEnd(false);
  }
}

/// <summary>
/// Its two-short cardcount matches the cardcount section of rs_bingo_status.
/// </summary>
public class rs_bingo_card_status : XProtocol {
  public short[] cardcount = new short[2];

  public rs_bingo_card_status() {
    m_Protocol = PROTOCOL.RS_BINGO_CARD_STATUS;
  }

  public override void Sync() {
    SyncBegin(false);
    for (int i = 0; i < cardcount.Length; i++) {
      Sync(ref this.cardcount[i]);
    }
    SyncEnd(false);
  }
}

/// <summary>
/// index is an sbyte, so it ranges from -128 to 127. rs_bingo_collect_result carries it back with
/// the same width.
/// </summary>
public class rq_bingo_collect_result : XProtocol {
  public sbyte index;

  public rq_bingo_collect_result() {
    m_Protocol = PROTOCOL.RQ_BINGO_COLLECT_RESULT;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref index);
    SyncEnd(false);
  }
}

/// <summary>
/// Handles two sbytes, result then index, followed by the short boardindex.
/// </summary>
public class rs_bingo_collect_result : XProtocol {
  public sbyte result;

  public sbyte index;

  public short boardindex;

  public rs_bingo_collect_result() {
    m_Protocol = PROTOCOL.RS_BINGO_COLLECT_RESULT;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref result);
    Sync(ref index);
    Sync(ref boardindex);
    SyncEnd(false);
  }
}

public class rq_bingo_open_card : XProtocol {
  public sbyte ispremium;

  public rq_bingo_open_card() {
    m_Protocol = PROTOCOL.RQ_BINGO_OPEN_CARD;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref ispremium);
    SyncEnd(false);
  }
}

/// <summary>
/// bingono is a short following the two sbytes, so its range is -32768 to 32767.
/// </summary>
public class rs_bingo_open_card : XProtocol {
  public sbyte result;

  public sbyte ispremium;

  public short bingono;

  public rs_bingo_open_card() {
    m_Protocol = PROTOCOL.RS_BINGO_OPEN_CARD;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref result);
    Sync(ref ispremium);
    Sync(ref bingono);
    SyncEnd(false);
  }
}

public class rq_papercard_status : XProtocol {
  public rq_papercard_status() {
    m_Protocol = PROTOCOL.RQ_PAPERCARD_STATUS;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

/// <summary>
/// couponcount's two shorts are handled before slots' three uints, five values in all.
/// </summary>
public class rs_papercard_status : XProtocol {

  public short[] couponcount = new short[2];

  public uint[] slots = new uint[3];

  public rs_papercard_status() {
    m_Protocol = PROTOCOL.RS_PAPERCARD_STATUS;
  }

  public override void Sync() {
    SyncBegin(false);
    for (int i = 0; i < couponcount.Length; i++) {
      Sync(ref this.couponcount[i]);
    }
    for (int i = 0; i < slots.Length; i++) {
      Sync(ref this.slots[i]);
    }
    SyncEnd(false);
  }
}

/// <summary>
/// Unlike the arrays in this file, cardlist starts as null and is passed whole to a list overload
/// of Sync rather than walked element by element.
/// </summary>
public class rs_papercard_list : XProtocol {
  public List<papercarddata> cardlist;

  public rs_papercard_list() {
    m_Protocol = PROTOCOL.RS_PAPERCARD_LIST;
  }

  public override void Sync() {
    SyncBegin(false);
    this.Sync(ref this.cardlist);
    SyncEnd(false);
  }
}

public class rq_papercard_open : XProtocol {
  public sbyte ispremium;

  public rq_papercard_open() {
    m_Protocol = PROTOCOL.RQ_PAPERCARD_OPEN;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref ispremium);
    SyncEnd(false);
  }
}

/// <summary>
/// cardno is a 16-bit ushort and seqno a 32-bit uint. rs_papercard_add carries the same pair in the
/// same order.
/// </summary>
public class rs_papercard_open : XProtocol {
  public sbyte result;

  public sbyte ispremium;

  public ushort cardno;

  public uint seqno;

  public rs_papercard_open() {
    m_Protocol = PROTOCOL.RS_PAPERCARD_OPEN;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref result);
    Sync(ref ispremium);
    Sync(ref cardno);
    Sync(ref seqno);
    SyncEnd(false);
  }
}

/// <summary>
/// Fields are handled in the order isequip, index, slot. index is a ushort (0 to 65535), while slot
/// is an sbyte.
/// </summary>
public class rq_papercard_equip : XProtocol {

  public sbyte isequip;

  public ushort index;

  public sbyte slot;

  public rq_papercard_equip() {
    m_Protocol = PROTOCOL.RQ_PAPERCARD_EQUIP;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref isequip);
    Sync(ref index);
    Sync(ref slot);
    SyncEnd(false);
  }
}

/// <summary>
/// slots has the same three-uint shape as rs_papercard_status.slots and is handled right after
/// result.
/// </summary>
public class rs_papercard_equip : XProtocol {

  public sbyte result;

  public uint[] slots = new uint[3];

  public rs_papercard_equip() {
    m_Protocol = PROTOCOL.RS_PAPERCARD_EQUIP;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref result);
    for (int i = 0; i < slots.Length; i++) {
      Sync(ref this.slots[i]);
    }
    SyncEnd(false);
  }
}

public class rq_papercard_sell : XProtocol {

  public ushort index;

  public rq_papercard_sell() {
    m_Protocol = PROTOCOL.RQ_PAPERCARD_SELL;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref index);
    SyncEnd(false);
  }
}

/// <summary>
/// Repeats the ushort index from rq_papercard_sell, then adds two ints, sellprice and gamemoney.
/// </summary>
public class rs_papercard_sell : XProtocol {

  public sbyte result;

  public ushort index;

  public int sellprice;

  public int gamemoney;

  public rs_papercard_sell() {
    m_Protocol = PROTOCOL.RS_PAPERCARD_SELL;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref result);
    Sync(ref index);
    Sync(ref sellprice);
    Sync(ref gamemoney);
    SyncEnd(false);
  }
}

public class rq_extbill_gem : XProtocol {
  public long userid;

  public rq_extbill_gem() {
    m_Protocol = PROTOCOL.RQ_EXTBILL_GEM;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    SyncEnd(false);
  }
}

public class rq_extbill_gem_all : XProtocol {
  public rq_extbill_gem_all() {
    m_Protocol = PROTOCOL.RQ_EXTBILL_GEM_ALL;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class rs_extbill_gem : XProtocol {

  public sbyte result;

  public sbyte chargetype;

  public int gem;

  public rs_extbill_gem() {
    m_Protocol = PROTOCOL.RS_EXTBILL_GEM;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref result);
    Sync(ref chargetype);
    Sync(ref gem);
    SyncEnd(false);
  }
}

/// <summary>
/// luckmode is an unsigned byte, unlike the sbytes used elsewhere. cardseq has no default array, so
/// it must be assigned before Sync, or reading Length throws NullReferenceException.
/// </summary>
public class rq_papercard_merge : XProtocol {

  public byte luckmode;

  public uint[] cardseq;

  public rq_papercard_merge() {
    m_Protocol = PROTOCOL.RQ_PAPERCARD_MERGE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref luckmode);
    // Every element is handled, so the caller's array length alone sets how many uints follow
    // luckmode.
    for (int i = 0; i < cardseq.Length; i++) {
      Sync(ref this.cardseq[i]);
    }
    SyncEnd(false);
  }
}

public class rs_papercard_merge : XProtocol {

  public sbyte result;

  public sbyte success;

  public ushort cardno;

  public uint seqno;

  public uint[] incardseq = new uint[3];

  public rs_papercard_merge() {
    m_Protocol = PROTOCOL.RS_PAPERCARD_MERGE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref result);
    Sync(ref success);
    // Sync order differs from declaration order here. The three incardseq uints come right after
    // success, and cardno and seqno follow them.
    for (int i = 0; i < incardseq.Length; i++) {
      Sync(ref this.incardseq[i]);
    }
    Sync(ref cardno);
    Sync(ref seqno);
    SyncEnd(false);
  }
}

public class rq_dormant_select_friend : XProtocol {

  public long friendid;

  public rq_dormant_select_friend() {
    m_Protocol = PROTOCOL.RQ_DORMANT_SELECT_FRIEND;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref friendid);
    SyncEnd(false);
  }
}

/// <summary>
/// Has no fields; the reply consists of its code alone.
/// </summary>
public class rs_dormant_select_friend : XProtocol {
  public rs_dormant_select_friend() {
    m_Protocol = PROTOCOL.RS_DORMANT_SELECT_FRIEND;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class rs_papercard_add : XProtocol {

  public ushort cardno;

  public uint seqno;

  public rs_papercard_add() {
    m_Protocol = PROTOCOL.RS_PAPERCARD_ADD;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref cardno);
    Sync(ref seqno);
    SyncEnd(false);
  }
}

/// <summary>
/// rq_enter_background has the same single-int layout; only the PROTOCOL code differs.
/// </summary>
public class rq_enter_foreground : XProtocol {

  public int param;

  public rq_enter_foreground() {
    m_Protocol = PROTOCOL.RQ_ENTER_FOREGROUND;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref param);
    SyncEnd(false);
  }
}

public class rq_enter_background : XProtocol {

  public int param;

  public rq_enter_background() {
    m_Protocol = PROTOCOL.RQ_ENTER_BACKGROUND;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref param);
    SyncEnd(false);
  }
}

/// <summary>
/// Handles a long userid followed by two ints, coin then gamemeny.
/// </summary>
public class dp_save_gamemoney : XProtocol {
  public long userid;

  public int coin;

  public int gamemeny;

  public dp_save_gamemoney() {
    m_Protocol = PROTOCOL.DP_SAVE_GAMEMONEY;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    Sync(ref coin);
    Sync(ref gamemeny);
    SyncEnd(false);
  }
}

/// <summary>
/// Handles three ints in the order coin, max, remainsec.
/// </summary>
public class db_update_coin : XProtocol {

  public int coin;

  public int max;

  public int remainsec;

  public db_update_coin() {
    m_Protocol = PROTOCOL.DB_UPDATE_COIN;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref coin);
    Sync(ref max);
    Sync(ref remainsec);
    SyncEnd(false);
  }
}

/// <summary>
/// This class and the other field-less db_ classes in this file carry nothing but their PROTOCOL
/// code.
/// </summary>
public class db_reload_announce : XProtocol {
  public db_reload_announce() {
    m_Protocol = PROTOCOL.DB_RELOAD_ANNOUNCE;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_load_school_ladder : XProtocol {

  public db_load_school_ladder() {
    m_Protocol = PROTOCOL.DB_LOAD_SCHOOL_LADDER;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

/// <summary>
/// Two sbytes, tier then newtier. db_save_school_score uses an unsigned byte for its tier instead.
/// </summary>
public class db_change_school_tier : XProtocol {

  public sbyte tier;

  public sbyte newtier;

  public db_change_school_tier() {
    m_Protocol = PROTOCOL.DB_CHANGE_SCHOOL_TIER;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref tier);
    Sync(ref newtier);
    SyncEnd(false);
  }
}

public class db_load_school_ladder_complete : XProtocol {

  public db_load_school_ladder_complete() {
    m_Protocol = PROTOCOL.DB_LOAD_SCHOOL_LADDER_COMPLETE;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_reload_level_table : XProtocol {

  public db_reload_level_table() {
    m_Protocol = PROTOCOL.DB_RELOAD_LEVEL_TABLE;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_reset_ladder : XProtocol {

  public db_reset_ladder() {
    m_Protocol = PROTOCOL.DB_RESET_LADDER;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_reset_school_ladder_complete : XProtocol {
  public db_reset_school_ladder_complete() {
    m_Protocol = PROTOCOL.DB_RESET_SCHOOL_LADDER_COMPLETE;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_school_ladder_sort : XProtocol {

  public db_school_ladder_sort() {
    m_Protocol = PROTOCOL.DB_SCHOOL_LADDER_SORT;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_reload_config : XProtocol {

  public db_reload_config() {
    m_Protocol = PROTOCOL.DB_RELOAD_CONFIG;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_reload_all : XProtocol {

  public db_reload_all() {
    m_Protocol = PROTOCOL.DB_RELOAD_ALL;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

/// <summary>
/// Carries a single long sessionkey.
/// </summary>
public class db_close_session : XProtocol {

  public long sessionkey;

  public db_close_session() {
    m_Protocol = PROTOCOL.DB_CLOSE_SESSION;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref sessionkey);
    SyncEnd(false);
  }
}

/// <summary>
/// A long userkey is followed by a uint score, so score cannot be negative.
/// </summary>
public class db_update_ladder_score : XProtocol {

  public long userkey;

  public uint score;

  public db_update_ladder_score() {
    m_Protocol = PROTOCOL.DB_UPDATE_LADDER_SCORE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userkey);
    Sync(ref score);
    SyncEnd(false);
  }
}

public class db_shutdown : XProtocol {
  public db_shutdown() {
    m_Protocol = PROTOCOL.DB_SHUTDOWN;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_save_play_history : XProtocol {
  public long userkey;

  public db_save_play_history() {
    m_Protocol = PROTOCOL.DB_SAVE_PLAY_HISTORY;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userkey);
    SyncEnd(false);
  }
}

/// <summary>
/// users is a List&lt;int&gt; handled after userkey through the list overload. Like
/// rs_papercard_list's cardlist, it starts as null.
/// </summary>
public class db_remove_user_school : XProtocol {
  public long userkey;

  public List<int> users;

  public db_remove_user_school() {
    m_Protocol = PROTOCOL.DB_REMOVE_USER_SCHOOL;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userkey);
    Sync(ref users);
    SyncEnd(false);
  }
}

public class db_reload_schoollist : XProtocol {

  public db_reload_schoollist() {
    m_Protocol = PROTOCOL.DB_RELOAD_SCHOOLLIST;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

public class db_start_new_schoolmatch : XProtocol {
  public db_start_new_schoolmatch() {
    m_Protocol = PROTOCOL.DB_START_NEW_SCHOOLMATCH;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

/// <summary>
/// schoolid is a uint here and in db_save_school_user_score, but an int in the other school
/// messages below. aggscore is a long.
/// </summary>
public class db_save_school_score : XProtocol {

  public uint schoolid;

  public byte tier;

  public long aggscore;

  public int playcount;

  public db_save_school_score() {
    m_Protocol = PROTOCOL.DB_SAVE_SCHOOL_SCORE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref schoolid);
    Sync(ref tier);
    Sync(ref aggscore);
    Sync(ref playcount);
    SyncEnd(false);
  }
}

public class db_save_school_user_score : XProtocol {

  public long userid;

  /// <summary>
  /// rank has no default array. It must be assigned before Sync, and its length decides how many
  /// ushorts sit between userid and schoolid.
  /// </summary>
  public ushort[] rank;

  public uint schoolid;

  public long score;

  public int maxscore;

  public int playcount;

  public byte charid;

  public db_save_school_user_score() {
    m_Protocol = PROTOCOL.DB_SAVE_SCHOOL_USER_SCORE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    for (int i = 0; i < this.rank.Length; i++) {
      Sync(ref this.rank[i]);
    }
    Sync(ref schoolid);
    Sync(ref score);
    Sync(ref maxscore);
    Sync(ref playcount);
    // charid is an unsigned byte and is handled last.
    Sync(ref charid);
    SyncEnd(false);
  }
}

public class db_user_school_login : XProtocol {
  public long userid;

  public db_user_school_login() {
    m_Protocol = PROTOCOL.DB_USER_SCHOOL_LOGIN;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    SyncEnd(false);
  }
}

/// <summary>
/// Six fields in declaration order: four ints, a long userid, then the int regdate.
/// </summary>
public class db_save_school_attack_log : XProtocol {

  public int id;

  public int schoolid;

  public int attackschoolid;

  public int score;

  public long userid;

  public int regdate;

  public db_save_school_attack_log() {
    m_Protocol = PROTOCOL.DB_SAVE_SCHOOL_ATTACK_LOG;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref id);
    Sync(ref schoolid);
    Sync(ref attackschoolid);
    Sync(ref score);
    Sync(ref userid);
    Sync(ref regdate);
    SyncEnd(false);
  }
}

/// <summary>
/// rank is a byte, so only values 0 to 255 fit. playcount is a uint and comes last.
/// </summary>
public class db_save_school_last_week_rank : XProtocol {

  public int schoolid;

  public byte tier;

  public long score;

  public byte rank;

  public uint playcount;

  public db_save_school_last_week_rank() {
    m_Protocol = PROTOCOL.DB_SAVE_SCHOOL_LAST_WEEK_RANK;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref schoolid);
    Sync(ref tier);
    Sync(ref score);
    Sync(ref rank);
    Sync(ref playcount);
    SyncEnd(false);
  }
}

/// <summary>
/// Handles int schoolid, long userid and int votecount, in that order.
/// </summary>
public class db_save_school_user_vote_count : XProtocol {
  public int schoolid;

  public long userid;

  public int votecount;

  public db_save_school_user_vote_count() {
    m_Protocol = PROTOCOL.DB_SAVE_SCHOOL_USER_VOTE_COUNT;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref schoolid);
    Sync(ref userid);
    Sync(ref votecount);
    SyncEnd(false);
  }
}

/// <summary>
/// aggscore is an int here, while db_save_school_score and db_save_kingofschool_ladder both handle
/// aggscore as a long.
/// </summary>
public class db_load_user_school_score : XProtocol {

  public long userid;

  public int schoolid;

  public int aggscore;

  public int highscore;

  public int playcount;

  public db_load_user_school_score() {
    m_Protocol = PROTOCOL.DB_LOAD_USER_SCHOOL_SCORE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    Sync(ref schoolid);
    Sync(ref aggscore);
    Sync(ref highscore);
    Sync(ref playcount);
    SyncEnd(false);
  }
}

/// <summary>
/// type is handled first as an sbyte, followed by the long userid and two ints, val1 then val2.
/// </summary>
public class db_user_cache : XProtocol {

  public sbyte type;

  public long userid;

  public int val1;

  public int val2;

  public db_user_cache() {
    m_Protocol = PROTOCOL.DB_USER_CACHE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref type);
    Sync(ref userid);
    Sync(ref val1);
    Sync(ref val2);
    SyncEnd(false);
  }
}

public class db_user_cache_loaded : XProtocol {
  public db_user_cache_loaded() {
    m_Protocol = PROTOCOL.DB_USER_CACHE_LOADED;
  }

  public override void Sync() {
    SyncBegin(false);
    SyncEnd(false);
  }
}

/// <summary>
/// db_rs_command shares this exact layout: an int command, then two longs.
/// </summary>
public class db_rq_command : XProtocol {

  public int command;

  public long param1;

  public long param2;

  public db_rq_command() {
    m_Protocol = PROTOCOL.DB_RQ_COMMAND;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref command);
    Sync(ref param1);
    Sync(ref param2);
    SyncEnd(false);
  }
}

public class db_rs_command : XProtocol {

  public int command;

  public long param1;

  public long param2;

  public db_rs_command() {
    m_Protocol = PROTOCOL.DB_RS_COMMAND;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref command);
    Sync(ref param1);
    Sync(ref param2);
    SyncEnd(false);
  }
}

/// <summary>
/// Three ints handled in declaration order: schoolid, bingolines, bingocount.
/// </summary>
public class db_save_school_bingo : XProtocol {
  public int schoolid;

  public int bingolines;

  public int bingocount;

  public db_save_school_bingo() {
    m_Protocol = PROTOCOL.DB_SAVE_SCHOOL_BINGO;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref schoolid);
    Sync(ref bingolines);
    Sync(ref bingocount);
    SyncEnd(false);
  }
}

/// <summary>
/// eliminated is an sbyte handled last, after the int rank.
/// </summary>
public class db_save_kingofschool_ladder : XProtocol {

  public int schoolid;

  public long aggscore;

  public int highscore;

  public int playcount;

  public int rank;

  public sbyte eliminated;

  public db_save_kingofschool_ladder() {
    m_Protocol = PROTOCOL.DB_SAVE_KINGOFSCHOOL_LADDER;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref schoolid);
    Sync(ref aggscore);
    Sync(ref highscore);
    Sync(ref playcount);
    Sync(ref rank);
    Sync(ref eliminated);
    SyncEnd(false);
  }
}

/// <summary>
/// rank and eventend are unsigned bytes handled after userid and schoolid.
/// </summary>
public class db_load_user_kingofschool_vote : XProtocol {

  public long userid;

  public int schoolid;

  public byte rank;

  public byte eventend;

  public db_load_user_kingofschool_vote() {
    m_Protocol = PROTOCOL.DB_LOAD_USER_KINGOFSCHOOL_VOTE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    Sync(ref schoolid);
    Sync(ref rank);
    Sync(ref eventend);
    SyncEnd(false);
  }
}

/// <summary>
/// Handles a long userid followed by two ints, schoolid then score.
/// </summary>
public class db_add_user_kingofschool_score : XProtocol {

  public long userid;

  public int schoolid;

  public int score;

  public db_add_user_kingofschool_score() {
    m_Protocol = PROTOCOL.DB_ADD_USER_KINGOFSCHOOL_SCORE;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    Sync(ref schoolid);
    Sync(ref score);
    SyncEnd(false);
  }
}

/// <summary>
/// newround and maxround are unsigned bytes, each limited to 0 to 255.
/// </summary>
public class db_end_kingofschool_ladder : XProtocol {

  public byte newround;

  public byte maxround;

  public db_end_kingofschool_ladder() {
    m_Protocol = PROTOCOL.DB_END_KINGOFSCHOOL_LADDER;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref newround);
    Sync(ref maxround);
    SyncEnd(false);
  }
}

/// <summary>
/// Same single-long layout as db_user_school_login; only the PROTOCOL code differs.
/// </summary>
public class db_user_school_enterlobby : XProtocol {
  public long userid;

  public db_user_school_enterlobby() {
    m_Protocol = PROTOCOL.DB_USER_SCHOOL_ENTERLOBBY;
  }

  public override void Sync() {
    SyncBegin(false);
    Sync(ref userid);
    SyncEnd(false);
  }
}
