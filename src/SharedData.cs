/*
 * Holds shared type definitions: nested enums for game, stage, message, shop and animation states,
 * serializable data holders for player stats, results, events and docs, and two small helpers.
 * OnceTweenData swaps a GameObject's tween component for a freshly configured NGUI tween of the
 * chosen kind. ResourceAsyncData is a timer that a caller advances once per frame until it reaches
 * a target time. Nothing here keeps static state; every helper works only on its own fields and
 * the objects passed to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SharedData{

	#region Enum_Value
	/// <summary>
	/// Members without explicit values are numbered from 0 in declared order, so inserting or
	/// reordering one shifts the number of every later member in this and the other implicit enums.
	/// </summary>
	public enum STATE_QUILT
	{
		STATE_INTRO,
		STATE_HOME_AM,
		STATE_MOVE_AM,
		STATE_COMPANY_AM,
		STATE_LUNCH,
		STATE_COMPANY_PM,
		STATE_MOVE_PM,
		STATE_HOME_PM,
	}
	
	public enum GROUP_TYPE
	{
		MOVE,		//이동
		COMPANY,	//회사
		HOME,		//집
	}
	
	public enum STATGE_TYPE
	{
		HOME,
		COMPANY,
		COMPANY_NIGHT,
		TRAVEL,
		BUS,
		SUB,
		CAR,
		AIRPORT,
		SCHOOL,
		SITE,
	}
	
	public enum PACKAGE_TYPE
	{
		MORNING,
		AFTERNOON,
		NIGHT,
	}

	public enum RESULT_TYPE
	{
		RESULT_HP_PLUS,
		RESULT_STRESS_PLUS,
		RESULT_LUCKY_PLUS,
		RESULT_MONEY_PLUS,
		RESULT_HP_MINUS,
		RESULT_STRESS_MINUS,
		RESULT_LUCKY_MINUS,
		RESULT_MONEY_MINUS,
		/// <summary>
		/// Kept last so its value, 8, equals the count of real result kinds before it; new kinds
		/// must go above it.
		/// </summary>
		RESULT_TYPE_MAX_COUNT,
	}

	public enum PROB_TYPE
	{
		NONE,
		HP,
		STRESS,
		BUS,
		SUB,
		CAR,
		TRAVEL,
		WORK,
		HOOKY,
		SLEEP,
		OFF,
		SHOOL,
		FITNESS,
		CGV,
		DINNER,
        SITE,
	}

	public enum TUTORIAL_VALUE_TYPE
	{
		NONE_TYPE,
		PASS_TYPE,
		PACKAGE_TYPE,
		EVENT_TYPE,
		REVIVAL_TYPE,
        ONEDAY_OK_TYPE,
        LIVE_OK_TYPE,
	}
		
	public enum SUB_MSG_TYPE
	{
		NONE_MSG,
		ERROR_MSG,
		ITEM_BUY_MSG,
		ITEM_RECONFIRM_MSG,
		DIE_RECONFIRM_MSG,
		PACKAGE_SELECT_MSG,
		PASS_RECONFIRM_MSG,
		LEVEL_UP_MSG,
		RANK_UP_MSG,
		REVIVAL_RECONFIRM_MSG,
		ONE_DAY_RECONFIRM_MSG,
		UPDATE_MSG,
		CASH_MOVE_MSG,
		LOG_OUT_MSG,
		QUEST_MSG,
		NET_GROUP_START_MSG,
		APP_QUIT,
		GOOGLE_LINK_MSG,
        RECONNECT_MSG,
        TWOBTN_APP_QUIT,
        TABLE_RELOAD,
        DAY_REWARD_EVENTMSG,
        PACKAGE_UP_SELECT_MSG,
        ERROR_VALUE_MSG,
        AUTO_LOGIN_MSG,
    }
	
	public enum TWEEN_TYPE
	{
		POSITION,
		SCALE,
		ROTATION,
		ALPHA,
	}
   
    public enum GAME_STATE
    {
        PLAYING_GAME,
        DIRECTION_GAME,
    }

    public enum INGAME_STATE
    {
        INIT_GAME_TYPE,
        GROUP_TYPE,
        PACKAGE_TYPE,
        EVENT_TYPE,
        RESULT_TYPE,
        RESULT_SUCC,
        LIVE_TYPE,
        ONE_DAY_DIR_END_TYPE,
    }

    public enum ResultType
    {
        NONE,
        HAPPY,
        SAD,
    }

    public enum ITEM_TYPE
    {
        THEME,
        STAT,
        INAPP,
        OBJ,
        IMOTI,
        NORMAL,
    }

    public enum PLAYER_STATE
    {
        IDLE,
        DIE,
        ACTIVE,
        OTL,
        SELECT,
        ATTACK,
        SPOT,
    }

    public enum BONE_TYPE
    {
        HAIR, //헤어
        FACE,
        BODY, //몸통
        EXPRESSION, //표정
        EMOTI, //이모티콘
        EQUIP, //아이템
    }

    public enum SinMoveType
    {
        X_TYPE,
        Y_TYPE,
    }

    public enum SHOPUI_GROUP_TYPE
    {
        MAIN_THEMA_GROUP,
        DIARY_GROUP,
        SUB_THEMA_GROUP,
        CHAR_THEMA_GROUP,
    }

    public enum SHOPUI_GROUP
    {
        NONE_LIST,
        MAIN_LIST,
        SUB_LIST,
        ITEM_LIST,
        CHAR_SUB_LIST,
        DIRARY_LIST,
        DIRARY_DEAD_TIME_LIST,
        DIRARY_DEAD_LIST,
        DIRARY_DEAD_INFO_LIST,
        QUEST_LIST,
    }

    // Character pose indexes (SequenceList.SetSequenceAni takes an int).
    public class ANISTATE
    {
        public const int IDLE = 0;
        public const int B_0 = 1;
    }

    // The item kind codes SubMsgBoxUI sends with a purchase (6 is a plain item).
    public enum BUY_ITEM_TYPE
    {
        /// <summary>
        /// Values are explicit and gapped, so they stay fixed no matter how members are ordered or
        /// added.
        /// </summary>
        THEMA = 3,
        INAPPPURCHASE = 7,
        Active = 8,
        CHAR_EFFECT = 9,
    }

    // The STATE the server sends with an event result; 0 is a plain result.
    public enum DIE_STATE
    {
        INGAME_SAVE = 1,
    }

    // ONE_DAY_LIVE: 1 when the day was survived.
    public enum RESULT_STATE
    {
        LIVE = 1,
    }

    // The scene index the end-of-day direction starts from.
    public enum ONE_HOME_DIR_STATE
    {
        DIR_START = 0,
    }

    // Packages the client asks for by id.
    public enum CONNECT_PACKAGE_ID
    {
        SITE_IN_PACKAGE = 10,
    }
    #endregion

    #region User_Data
    [System.Serializable]
    public class UserData
    {
        /// <summary>
        /// Every stat is a long, so values past the int range are held without overflow.
        /// </summary>
        public long StressValue;
        public long HPValue;
        public long MaxHPValue;
        public long LuckyValue;
        public long GameMoney;
        public long CashValue;
        public long Level;
        public long Exp;
        public long LiveDay;
        public long CurTime;
    }
    #endregion
    
    #region Result_Data
	[System.Serializable]
	public class ResultData
	{
		/// <summary>
		/// Pairs a result kind with its amount, e.g. RESULT_MONEY_PLUS with 100.
		/// </summary>
		public RESULT_TYPE Type;
		public int Value;
	}
    #endregion

    #region DragViewData
	[System.Serializable]
	public class DragViewData
	{
		/// <summary>
		/// Plain references to NGUI scroll parts; nothing in this class fills or uses them.
		/// </summary>
		public UICenterOnChild	Center;
		public UIDragScrollView	DragView;
		public UIScrollView		ScrollView;
		public BoxCollider		Collider;	
		
		public Vector3	ColliderOrgCenter;
		public Vector3	ColliderOrgSize;
	}
    #endregion

    #region OnceTween
	[System.Serializable]
	public class OnceTweenData
	{
		#region Refrence
		public TWEEN_TYPE Type;
		public Vector3	From;
		public Vector3	To;
		public float	Duration;
		#endregion
		
		#region Method
		/// <summary>
		/// Removes the object's existing UITweener before adding a new one; GetComponent finds only
		/// one, so any further tweens stay, and Destroy is deferred to the end of the frame, so the
		/// old tween still exists for the rest of this frame.
		/// </summary>
		public void SetData(GameObject Obj, EventDelegate CallBack = null, bool loop = false)
		{
			UITweener	Tween = Obj.GetComponent<UITweener>();
            if (Tween != null)
            {
                GameObject.Destroy(Tween);
            }
			
			// Each case adds a new component and copies From, To and Duration into it; an
			// unhandled Type adds nothing after the old tween was already removed.
			switch (Type)
			{
				case TWEEN_TYPE.POSITION:
				{
					TweenPosition	CustomTween = Obj.AddComponent<TweenPosition>();
					CustomTween.from = From;
					CustomTween.to = To;
					CustomTween.duration = Duration;
					// False makes the tween follow Time.timeScale, so setting the time scale to 0
					// freezes it.
					CustomTween.ignoreTimeScale = false;
					
					if (CallBack != null)
						CustomTween.onFinished.Add (CallBack);
					
					// PingPong makes the tween run back and forth; without loop the component
					// keeps its default style.
					if (loop)
						CustomTween.style = UITweener.Style.PingPong;
				}
				break;
				
				case TWEEN_TYPE.ROTATION:
				{
					TweenRotation CustomTween = Obj.AddComponent<TweenRotation>();
					CustomTween.from = From;
					CustomTween.to = To;
					CustomTween.duration = Duration;
					CustomTween.ignoreTimeScale = false;
					
					if (CallBack != null)
						CustomTween.onFinished.Add (CallBack);				

					if (loop)
						CustomTween.style = UITweener.Style.PingPong;
				}
				break;
				
				case TWEEN_TYPE.ALPHA:
				{
					TweenAlpha CustomTween = Obj.AddComponent<TweenAlpha>();
					// Alpha is a single float, so only the x components are used: From (1,0,0) and
					// To (0,0,0) fade from 1 to 0.
					CustomTween.from = From.x;
					CustomTween.to = To.x;
					CustomTween.duration = Duration;
					CustomTween.ignoreTimeScale = false;
					
					if (CallBack != null)
						CustomTween.onFinished.Add (CallBack);
					
					if (loop)
						CustomTween.style = UITweener.Style.PingPong;
				}
				break;
				
				case TWEEN_TYPE.SCALE:
				{
					TweenScale CustomTween = Obj.AddComponent<TweenScale>();
					CustomTween.from = From;
					CustomTween.to = To;
					CustomTween.duration = Duration;
					CustomTween.ignoreTimeScale = false;
					
					if (CallBack != null)
						CustomTween.onFinished.Add (CallBack);
					
					if (loop)
						CustomTween.style = UITweener.Style.PingPong;
				}
				break;
			}
		}
		#endregion
	}
    #endregion

    #region Event_Data
   	[System.Serializable]
	public class EventData
	{
		public int		Kind;
		public string	DiscriptID;
		public string 	SelectString;
		public string	SelectPrefabName;
        public int RewardStatusValue;
    }
    #endregion

    #region Event_DataList
   	[System.Serializable]
	public class EventDataList
	{
        /// <summary>
        /// Holds only integers; what they identify is left to the caller.
        /// </summary>
        public List<int> DataList = new List<int>();
	}
    #endregion

    #region Doc_DataList
    [System.Serializable]
    public class DocDataList
    {
        public class DocData
        {
			public int ID;
			public string Doc;
		}

        /// <summary>
        /// Each DocData pairs an integer ID with its text.
        /// </summary>
        public List<DocData> DataList = new List<DocData>();
    }
    #endregion

    #region ResourceAsyncData
	public class ResourceAsyncData
	{
		#region Refrence
		public bool		isDone;
		/// <summary>
		/// AsyncTime counts elapsed seconds and AsyncValue is the target; both start at 0, so a
		/// caller must set AsyncValue first.
		/// </summary>
		public float	AsyncTime;
		public float	AsyncValue;
		#endregion
		
		#region Method
		/// <summary>
		/// Meant to be called once per frame: adds the frame's Time.deltaTime until the target is
		/// reached. With AsyncValue 0.5 at 60 fps (about 0.0167 s a frame) it finishes after
		/// roughly 30 calls; with AsyncValue 0 or below it finishes on the first call.
		/// </summary>
		public void AsyncDataUpdate()
		{
			// Once done, calls do nothing; reusing the timer requires clearing isDone and
			// AsyncTime.
			if (isDone)
				return ;
			
			AsyncTime += Time.deltaTime;
			
			if (AsyncTime >= AsyncValue)
			{
				// Clamps the overshoot so elapsed time never ends above the target, e.g. 0.51
				// becomes 0.5.
				AsyncTime = AsyncValue;
				
				isDone = true;
			}
		}
		#endregion
	
	}
    #endregion
}
