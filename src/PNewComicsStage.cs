using System.Collections.Generic;

/// <summary>
/// The stage list uses the StageInfo reader, which rs_stage_result also uses for a single entry.
/// </summary>
public class rs_user_stage_info : XProtocol
{
	public List<StageInfo> stageInfo;

	public rs_user_stage_info()
	{
		m_Protocol = PROTOCOL.RS_USER_STAGE_INFO;
	}

	public override void Sync()
	{
		SyncBegin(false);
		this.Sync<StageInfo>(ref stageInfo);
		SyncEnd(false);
	}
}

public class rq_result_end : XProtocol
{
	public uint EventID = 0;	// 이전 이벤트 ID 

	public rq_result_end()
	{
		m_Protocol = PROTOCOL.RQ_RESULT_END;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref EventID);
		SyncEnd(false);
	}
}

/// <summary>
/// A Resultid of 0 means no choice was made. Slot runs 0 to 4, matching the five entries of
/// SelectData in rs_event_info.
/// </summary>
public class rq_select_event : XProtocol
{
	public uint Eventid = 0;	// 현재 락이 걸려있는 이벤트 
	public uint Resultid = 0;	// 이벤트 선택 UI 후 최종 선택 선택지 ID [0이면 배제]
	public uint Slot = 0;	    // 이벤트가 선택되었을 경우 해당 선택지 슬롯 [기본0 , 0~4]

	public rq_select_event()
	{
		m_Protocol = PROTOCOL.RQ_SELECT_EVENT;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref Eventid);
		Sync(ref Resultid);
		Sync(ref Slot);
		SyncEnd(false);
	}
}

public class rs_event_info : XProtocol
{
	public uint EventID = 0;	// 이벤트 ID
	/// <summary>
	/// Always five values with no length prefix. Resizing the array changes the wire layout.
	/// </summary>
	public uint[] SelectData = new uint[5];	// 이벤트 선택 

	public rs_event_info()
	{
		m_Protocol = PROTOCOL.RS_EVENT_INFO;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref EventID);

		// The loop count comes from the array length, so the array must be five long before a
		// read.
		for (int i = 0; i < SelectData.Length; ++i)
		{
			Sync(ref SelectData[i]);
		}

		SyncEnd(false);
	}
}


public class rs_event_result : XProtocol
{
	public byte Result = 0; // 해당 이벤트 정상 적용되었는지 유무
	public uint resultpackageid = 0;	// 이벤트 선택 UI 후 최종 선택 선택지 ID [0이면 배제]
	public uint EventID = 0;	// 해당 이벤트 ID
	public uint Slot = 0;	    // 해당 이벤트 결과 슬롯
	/// <summary>
	/// Hp, Stress and Money are signed, so a result can lower them as well as raise them.
	/// </summary>
	public int Hp = 0;  // 해당 이벤트 결과에 반영되는 HP
	public int Stress = 0;  // 해당 이벤트 결과에 반영되느 Stress
	public int Money = 0;   // 해당 이벤트 결과에 반영되는 Money

	public rs_event_result()
	{
		m_Protocol = PROTOCOL.RS_EVENT_RESULT;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref Result);
		Sync(ref resultpackageid);
		Sync(ref EventID);
		Sync(ref Slot);
		Sync(ref Hp);
		Sync(ref Stress);
		Sync(ref Money);
		SyncEnd(false);
	}
}

/// <summary>
/// Slot is expected to be 0 to 2. Pacakgeid is spelled this way in both the request and the reply.
/// </summary>
public class rq_select_package : XProtocol
{
	public uint Pacakgeid = 0; // 획득하고자 하는 패키지 ID
	public uint Slot = 0;   // 획득하고자 하는 패키지 슬롯번호[ 0~2 ]

	public rq_select_package()
	{
		m_Protocol = PROTOCOL.RQ_SELECT_PACKAGE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref Pacakgeid);
		Sync(ref Slot);
		SyncEnd(false);
	}
}


public class rs_select_package : XProtocol
{
	public byte result;	// 해당 프로토콜 결과 리턴

	public uint Pacakgeid = 0;	// 획득 결과 패키지 ID
	public uint Slot = 0;	// 획득 결과 슬롯

	public rs_select_package()
	{
		m_Protocol = PROTOCOL.RS_SELECT_PACKAGE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref Pacakgeid);
		Sync(ref Slot);
		SyncEnd(false);
	}
}

public class rq_select_stone : XProtocol
{
	public uint stoneid;		// 제작하고자하는 결과 StoneID
	public uint curstoneslot;   // 제작에 소비할 인덱스 ( userid 1번과 20001번이 고민만 사용하면, 제작하고자 하는 슬롯이 25001과 20002라면 해당 프로토콜은 20001의 index를 보낸다.)
	public uint Equipslot;

	public rq_select_stone()
	{
		m_Protocol = PROTOCOL.RQ_SELECT_STONE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref stoneid);
		Sync(ref curstoneslot);
		Sync(ref Equipslot);
		SyncEnd(false);
	}
}

public class rs_select_stone : XProtocol
{
	public byte result;	// 해당 프로토콜 결과 리턴

	public uint stoneid;
	public uint Equipslot;

	public rs_select_stone()
	{
		m_Protocol = PROTOCOL.RS_SELECT_STONE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref stoneid);
		Sync(ref Equipslot);
		SyncEnd(false);
	}
}

public class rq_stage_result : XProtocol
{
	public uint stageid = 0;	// 현재 스테이지 id
	public uint resultvalue = 0;	// 클리어 값
	public byte stageclearValue = 0; // 0은 실패

	public rq_stage_result()
	{
		m_Protocol = PROTOCOL.RQ_STAGE_RESULT;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref stageid);	// 현재 스테이지 id
		Sync(ref resultvalue);	// 클리어 값
		Sync(ref stageclearValue);
		SyncEnd(false);
	}
}

public class rs_stage_result : XProtocol
{
	public uint userlevel;	// 유저의 레벨정보
	public uint userexp;	// 획득 경험치
	public byte stagetype;	// 스테이지에서 달성한 목표 타입
	public int typevalue;	// 스테이지에서 달성한 목표 타입에 대한 값
	public StageInfo stageInfo;	// 유저의 스테이지 정보

	public rs_stage_result()
	{
		m_Protocol = PROTOCOL.RS_STAGE_RESULT;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userlevel);
		Sync(ref userexp);
		Sync(ref stagetype);
		Sync(ref typevalue);
		// A single StageInfo read the same way as one element of the list in rs_user_stage_info.
		this.Sync<StageInfo>(ref stageInfo);
		SyncEnd(false);
	}
}

// 유저 레벨 업데이트
public class rs_user_level_update : XProtocol
{
	public uint userlevel;

	public rs_user_level_update()
	{
		m_Protocol = PROTOCOL.RS_USER_LEVEL_UPDATE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userlevel);

		SyncEnd(false);
	}
}

// 유저 경험치 업데이트
public class rs_user_exp_update : XProtocol
{
	public uint userexp;

	public rs_user_exp_update()
	{
		m_Protocol = PROTOCOL.RS_USER_EXP_UPDATE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref userexp);

		SyncEnd(false);
	}
}

public class rq_stone_upgrade : XProtocol
{
	public uint craftid;		// 사용하고자 하는 craftid
	public uint stoneid;		// 업그레이드 할 stoneid

	public rq_stone_upgrade()
	{
		m_Protocol = PROTOCOL.RQ_STONE_UPGRADE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref craftid);
		Sync(ref stoneid);
		SyncEnd(false);
	}
}

/// <summary>
/// The reply to rq_stone_upgrade; the class name is spelled as written, so keep it when referring
/// to this message.
/// </summary>
public class rs_stone_upragde : XProtocol
{
	public byte result;
	public uint stoneid;		// 업그레이드 할 stoneid
	public byte level;			// 획득 레벨

	public rs_stone_upragde()
	{
		m_Protocol = PROTOCOL.RS_STONE_UPRAGDE;
	}

	public override void Sync()
	{
		SyncBegin(false);
		Sync(ref result);
		Sync(ref stoneid);
		Sync(ref level);
		SyncEnd(false);
	}
}
