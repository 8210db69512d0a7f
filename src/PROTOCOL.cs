/// <summary>
/// Holds message identifiers as 16-bit compile-time constants under section headings, with no
/// fields or methods, so it is used only through PROTOCOL.NAME. Because the members are const, each
/// value is copied into any code that reads it at compile time, and a changed number takes effect
/// only where that code is rebuilt. The listing runs in strictly ascending order from -32767 to
/// 25639 with no repeated value, so every constant can be a distinct case label in one switch.
/// Request and reply names usually sit on neighbouring numbers, but not always one above the other.
/// </summary>
public struct PROTOCOL {
    //- Garage -------------------------------------

    public const short RQ_RESET_RECORD = -32767;    // [RQ] 디버그 요청

    /// <summary>
    /// Each Garage code is one above the last, and -32767 is one above short.MinValue, so only
    /// -32768 remains free below this block.
    /// </summary>
    public const short RS_RESET_RECORD = -32766; // [RS] 디버그 응답

    /// <summary>
    /// If a reader treats the id as ushort, a negative code wraps by adding 65536: -32765 becomes
    /// 32771. Every wrapped value lies above 25639, the largest positive code here, so the two
    /// ranges never overlap either way.
    /// </summary>
    public const short RQ_RESET_RANK_CHECK = -32765; // [RQ]

    public const short RS_RESET_RANK_CHECK = -32764; // [RS]

    //- ServerInfoManager -------------------------------------

    public const short RS_INAPPCODE = -20219; // 인앱서버 에러 전송

    //- InAppTransManager -------------------------------------

    public const short RQ_OPEN_TRANSACTION = -20214; // [RQ] IOS 인앱 거래시작 요청

    /// <summary>
    /// The reply sits one above its request (-20214, then -20213), the same step used by most
    /// adjacent request and reply pairs in this struct.
    /// </summary>
    public const short RS_OPEN_TRANSACTION = -20213; // [RS] IOS 인앱 거래시작 응답

    /// <summary>
    /// This closing request has no reply constant of its own in this struct, and it sits between
    /// the two open-transaction pairs in the numbering.
    /// </summary>
    public const short RQ_CLOSE_TRANSACTION = -20212; // [RQ] IOS 인앱 거래끝 요청 ( 결제 끝 )

    /// <summary>
    /// The second open pair continues straight on from -20212, so the first and second open
    /// requests differ by three (-20214 against -20211).
    /// </summary>
    public const short RQ_OPEN_TRANSACTION2 = -20211; // [RQ] IOS 인앱 거래시작 요청2

    public const short RS_OPEN_TRANSACTION2 = -20210; // [RS] IOS 인앱 거래시작 응답2

    /// <summary>
    /// The confirm codes run opposite to their naming: the two result replies come first at -20203
    /// and -20202, then the Google and iOS requests at -20201 and -20200.
    /// </summary>
    public const short RS_CONFIRM_INAPP_RESULT = -20203; // [RS]

    public const short RS_CONFIRM_INAPP_RESULT2 = -20202; // [RS]

    public const short RQ_CONFIRM_INAPP_GOOGLE = -20201; // [RQ]

    public const short RQ_CONFIRM_INAPP_IOS = -20200; // [RQ] IOS 인앱서버 인증 ( 결제 끝 )

    public const short RQ_VERIFY_IAP_RECEIPT = -20196; // [RQ]

    public const short RS_VERIFY_IAP_RECEIPT = -20195; // [RS]

    public const short RQ_BUYITEM = -20194; // [RQ] 인앱 아이템 구매

    public const short RS_BUYITEM = -20193; // [RS]

    /// <summary>
    /// The Google confirm reply is twelve above its request (-20189 against -20201), so a reply
    /// code cannot be found by adding one to a request code.
    /// </summary>
    public const short RS_CONFIRM_INAPP_GOOGLE = -20189;

    //- AdminServer/AdminClient/ -------------------------------------

    public const short RQ_ADMIN_COMMAND = -14335; // [RQ] 운영툴에서 게임서버로 ( DB요청할 수 없는 명령들 )

    /// <summary>
    /// The admin pair holds -14335 and -14334, the last negative values; every constant after this
    /// one is positive.
    /// </summary>
    public const short RS_ADMIN_COMMAND = -14334; // [RS] 운영툴에서 게임서버 명령 처리후 리턴

    //- VikingServer -------------------------------------
    public const short VIKING_SERVER_1_0 = 256; // Ver.

    /// <summary>
    /// These follow the 256 constant above and are the smallest request codes; 513 and 514 are
    /// adjacent, but both carry request names, so neither is named as the reply to the other.
    /// </summary>
    public const short RQ_SERVER_OPEN = 513; //     [RQ] 내 서버 열렸어요

    public const short RQ_REPORT_CCU = 514; // 게임서버가 Control 서버에게 CCU 보고

    /// <summary>
    /// 11265 and 11266 carry reply names and have no matching request constant anywhere in the
    /// struct.
    /// </summary>
    public const short RS_ERROR_REASON_FOR_DEBUG = 11265; // 잡히지 않은 EXCEPTION 로그

    public const short RS_INTERNAL_ERROR = 11266; //  내부 문제 발생

    // 서버 접근시 ..
    public const short RS_REGULAR_INSPECTION = 16385; // 정기점검 중입니다

    /// <summary>
    /// 16385 and 16386 open the 16xxx block and, like the pair above, have no request counterpart
    /// here.
    /// </summary>
    public const short RS_FORCE_DISCONNECT = 16386; // 추방되셨습니다.

    public const short RQ_WELCOME3 = 16387; // [RQ]

    public const short RQ_WELCOME_LITE = 16392; // [RQ] 경량버전 페이로드

    /// <summary>
    /// Here the reply 16394 is one below its request 16395, the reverse of the usual step, and the
    /// numbered variants sit elsewhere: RQ_WELCOME3 at 16387, RQ_WELCOME2 at 16455.
    /// </summary>
    public const short RS_WELCOME = 16394; // [RS] 서버 커넥트후 (로그인에 앞서서)

    public const short RQ_WELCOME = 16395; // [RQ] 서버 커넥트후 (로그인에 앞서서)

    //- VikingServerTask -----------------------------------

    // 정식 로그인 과정

    public const short RS_AUTHORIZED = 16396; // [RS]

    public const short RS_AUTHORIZED_FAILED = 16397;

    public const short RS_LATEST_APPVERSION = 16398;

    /// <summary>
    /// RQ_LOGIN_INFO2 takes 16413, one below RQ_LOGIN_INFO at 16414, so the numbered variant is not
    /// the higher value.
    /// </summary>
    public const short RQ_LOGIN_INFO2 = 16413; // [RQ]

    public const short RQ_LOGIN_INFO = 16414;

    public const short RS_LOGIN_INFO_OK = 16415;

    public const short RS_LOGIN_INFO_FAILED = 16416;

    public const short RS_LOGIN_FORWARD = 16417;

    public const short RS_LOGIN_OK = 16433;

    public const short RQ_READY_LOGIN = 16434;

    public const short RS_READY_LOGIN = 16435;

    /// <summary>
    /// No constant holds 16437 or 16439; the login request 16436 has a failure reply at 16438,
    /// while RS_LOGIN_OK lies earlier at 16433.
    /// </summary>
    public const short RQ_LOGIN = 16436;

    public const short RS_LOGIN_FAILED = 16438;

    public const short RQ_LOGIN_KAKAO = 16440;

    //로비 들어가기
    public const short RQ_ENTERLOBBY = 16441; // [RQ] 로비 들어가기

    //프로필 URL 세팅 완료
    public const short RQ_SET_PROFILEURL = 16442; // [RQ] 프로필 URL 세팅 완료

    public const short RQ_SET_USERINFO = 16443; // [RQ] 유저정보 설정 (FTUE)

    //회원정보 설정
    public const short RQ_SET_PROFILEINFO = 16444; // [RQ] 프로필 설정
    //회원정보 요청
    public const short RQ_GET_PROFILEINFO = 16445; // [RQ] 프로필 요청

    public const short RS_GET_PROFILEINFO = 16446; // [RS] 프로필 응답
    /// <summary>
    /// RS_LEVEL_EX jumps from 16446 to 16454, leaving 16447 through 16453 free of any constant in
    /// this struct.
    /// </summary>
    public const short RS_LEVEL_EX = 16454;

    public const short RQ_WELCOME2 = 16455; // [RQ] 서버 커넥트후 (로그인에 앞서서)

    /// <summary>
    /// The 18xxx block starts at 18181; several pairs here are adjacent, such as 18186 and 18187,
    /// while 18188 and 18191 are held by no constant.
    /// </summary>
    public const short RQ_UPDATE_COIN = 18181; // [RQ]

    //유저 코인정보 업데이트
    public const short RS_UPDATE_COIN = 18182;

    //jewel  사용하기
    public const short RQ_USE_GEM = 18186;

    //유저 젬정보  업데이트
    public const short RS_UPDATE_GEM = 18187;

    //사용자의 골드 사용하기
    public const short RQ_USE_GAMEMONEY = 18189;

    //사용자의 골드 사용하기 결과
    public const short RS_USE_GAMEMONEY = 18190;

    public const short RS_UPDATE_STRESS = 18192;

    public const short RQ_USE_UPGRADESTONECOUNT = 18193; // [RQ] 유저 인게임 스톤 장착/해제

    /// <summary>
    /// Request and reply names alternate here without pairing: 18194 carries a reply name but falls
    /// between the requests 18193 and 18195.
    /// </summary>
    public const short RS_UPDATE_SHIELDCOUNT = 18194;

    // 일시사용 아이템
    public const short RQ_USE_SHIELDCOUNT = 18195; // [RQ] 유저 인게임 보호쉴드 장착/해제

    public const short RS_UPDATE_LUCKY = 18196;

    public const short RQ_USE_STARCOUNT = 18197;

    public const short RS_UPDATE_GAMEFACTOR = 18198; // [RS]

    public const short RQ_GET_TOTAL_MSGCOUNT = 18201; // [RQ]

    public const short RS_GET_TOTAL_MSGCOUNT = 18202; // [RS]

    public const short RQ_GET_HEART_MSGCOUNT = 18203; // [RQ]

    public const short RS_GET_HEART_MSGCOUNT = 18204; // [RS]

    public const short RQ_GET_HEART_MSG = 18205; // [RQ]

    public const short RS_HEART_MSG_LIST = 18206; // [RS]

    public const short RQ_SEND_HEART = 18207; // [RQ]

    public const short RS_SEND_HEART = 18208; // [RS]

    public const short RQ_SEND_HEART_NOTFRIEND = 18209; // [RQ]

    public const short RQ_CONFIRM_HEART = 18210; // [RQ]

    public const short RS_CONFIRM_HEART = 18211; // [RS]

    public const short RQ_CHANGE_HEART_ACCEPT_SETTING = 18212; // [RQ]

    public const short RS_CHANGE_HEART_ACCEPT_SETTING = 18213; // [RS]

    public const short RQ_SENT_HEART_LIST = 18214; // [RQ]

    /// <summary>
    /// The sent-heart list has three consecutive reply codes, 18215, 18216 and 18217, named for the
    /// start, body and end of a list, after the single request name at 18214.
    /// </summary>
    public const short RS_SENT_HEART_LIST_BEGIN = 18215; // [RS]

    public const short RS_SENT_HEART_LIST = 18216; // [RS]

    public const short RS_SENT_HEART_LIST_END = 18217; // [RS]

    public const short RQ_SEND_MESSAGE = 18218; // [RQ] 일반 메시지 보내기

    /// <summary>
    /// 18219 and 18221 carry reply names yet sit between the requests 18218, 18220 and 18222, so
    /// odd and even values here do not split requests from replies.
    /// </summary>
    public const short RS_RESULT_DIE = 18219;


    //사용자의 강화 실패 보호석 장착 여부요청
    public const short RQ_USE_UPGRADEFAILEDCOUNT = 18220;

    public const short RS_RESULT_LIVE = 18221;


    //사용자의 성공확률 증가석의 장착여부 요청

    public const short RQ_USE_UPGRADESUCCCOUNT = 18222;

    public const short RS_UPDATE_HP = 18223;

    public const short RQ_USE_CRAFTPOINT = 18224;

    /// <summary>
    /// Numbering restarts at 18433 after 18224 and runs without gaps to 18440.
    /// </summary>
    public const short RQ_GAME_RESTART = 18433;

    public const short RS_INGAME_START = 18434;

    public const short RQ_GET_MSG_LIST = 18435;

    public const short RS_GET_MSG_LIST = 18436;

    public const short RQ_GET_MSG_TEXT = 18437;

    public const short RS_GET_MSG_TEXT = 18438;

    public const short RQ_CONFIRM_MESSAGE = 18439; // [RQ]

    public const short RS_CONFIRM_MESSAGE = 18440; // [RS]

    //- VikingTaskPreLogin -----------------------------------

    public const short RS_ANNOUNCE = 19713; // [RS] 서버 공지

    /// <summary>
    /// 19713 to 19716 run without gaps; only the popup codes have both a request and a reply name.
    /// </summary>
    public const short RS_FRIENDS_NOTI = 19714; // [RS]

    public const short RQ_ANNOUNCE_POPUP = 19715; // [RQ]

    public const short RS_ANNOUNCE_POPUP = 19716; // [RS]

    /// <summary>
    /// 20737 stands alone between the 19xxx and 23xxx blocks.
    /// </summary>
    public const short RS_GAME_OPTION = 20737;

    /// <summary>
    /// From 23041 the codes carry no comments and mostly step by one; skipped numbers such as 23050
    /// and 23058 match no constant in this struct.
    /// </summary>
    public const short RQ_GAME_RESULT2 = 23041;
    public const short RS_FRIENDS_STATUS = 23042;
    public const short RS_SEND_GIFT_LIST = 23043;
    public const short RS_FRIENDS_SAMESCHOOL = 23044;
    public const short RQ_GAME_START = 23045;
    public const short RS_GAME_START = 23046;
    public const short RQ_GAME_RESULT = 23047;
    public const short RS_GAME_RESULT = 23048;
    public const short RS_LADDER_LAST_WEEK_RANK = 23049;
    public const short RQ_CONFIRM_LAST_WEEK_RANK = 23051;
    public const short RS_LADDER_RESET_REMAIN_SEC = 23052;
    public const short RS_DECLINE_GIFT_FRIENDS_EX = 23053;
    public const short RS_FRIENDS_STATUS_END = 23054;
    public const short RS_LADDER_RESET = 23055;
    public const short RQ_FRIENDS_UPDATED_STATUS = 23056;
    public const short RS_FRIENDS_UPDATED_STATUS = 23057;
    /// <summary>
    /// RQ_FRIENDS_STATUS at 23059 comes after its like-named replies 23042 and 23054, so this
    /// request is numbered above those replies.
    /// </summary>
    public const short RQ_FRIENDS_STATUS = 23059;
    public const short RQ_LADDER_LAST_WEEK_RANK = 23060;
    public const short RQ_GET_RELAYCOST = 23061;
    public const short RS_GET_RELAYCOST = 23062;
    public const short RQ_PLAY_HISTORY = 23063;
    public const short RS_PLAY_HISTORY = 23064;
    public const short RQ_UPGRADE_PET = 23071;
    public const short RS_UPGRADE_PET = 23072;
    public const short RS_USER_INFO = 23073;
    public const short RQ_BUY_CHARACTER = 23074;
    /// <summary>
    /// RS_BUY_CHARINFO 23075 follows RQ_BUY_CHARACTER 23074 under a different name stem, so pairing
    /// codes by name alone would miss it.
    /// </summary>
    public const short RS_BUY_CHARINFO = 23075;
    public const short RQ_SELECT_CHARACTER = 23076;
    public const short RS_PACKAGE_REFRESH = 23077;
    public const short RQ_SELECT_PETS = 23078;
    public const short RS_SELECT_PETS = 23079;
    public const short RQ_UPGRADE_AVATAR = 23080;
    public const short RS_UPGRADE_AVATAR = 23081;
    public const short RQ_EVOLVE_PET = 23082;
    public const short RS_EVOLVE_PET = 23083;
    public const short RQ_RELAY_RUN = 23084;
    public const short RS_RELAY_RUN = 23085;
    public const short RS_LOBBYITEM = 23086;
    public const short RQ_OPEN_MILEAGE_GACHABOX = 23088;
    public const short RS_OPEN_MILEAGE_GACHABOX = 23089;
    public const short RQ_INVITE_LIST = 23090;
    public const short RS_INVITE_LIST = 23091;
    public const short RQ_INVITE_USER = 23092;
    public const short RS_INVITE_USER = 23093;
    public const short RQ_FILL_COIN = 23094;
    public const short RS_FILL_COIN = 23095;
    public const short RQ_ADD_GACHAPOINT = 23096;
    public const short RS_ADD_GACHAPOINT = 23097;
    public const short RQ_CHECK_INVITE_COUNT = 23098;
    public const short RQ_ITEMSHOP_LIST = 23099;
    public const short RS_ITEMSHOP_LIST = 23100;
    public const short RQ_CASHSHOP_LIST = 23103;
    public const short RS_CASHSHOP_LIST = 23104;
    public const short RQ_SHOP_EVENT_LIST = 23107;
    public const short RS_SHOP_EVENT_LIST = 23108;
    public const short RQ_UPGRADE_ABILITY = 23109;
    public const short RS_UPGRADE_ABILITY = 23110;
    public const short RS_ADD_PET = 23111;
    public const short RS_ADD_AVATAR = 23112;
    public const short RS_PETCOUPON = 23113;
    public const short RQ_NOTIFY_EVENTCOMPLETE = 23115;
    public const short RS_EVENT_REWARDED = 23116;
    public const short RS_SHOP_EVENT_LIST_INTERNAL = 23117;
    public const short RQ_LADDER_PARAM_TABLE = 23118;
    public const short RS_LADDER_PARAM_TABLE = 23119;
    public const short RQ_SCHOOL_SCORES = 23120;
    public const short RS_SCHOOL_SCORES = 23121;
    public const short RS_SCHOOL_SCORE = 23122;
    public const short RQ_REG_SCHOOL = 23124;
    public const short RS_REG_SCHOOL = 23125;
    public const short RQ_UNREG_SCHOOL = 23126;
    /// <summary>
    /// RQ_UNREG_SCHOOL at 23126 has its like-named reply far away at 23173, not at 23127, which
    /// holds a different reply.
    /// </summary>
    public const short RS_USER_SCHOOL_LIST = 23127;
    public const short RQ_SCHOOL_HISTORY = 23128;
    public const short RS_SCHOOL_HISTORY = 23129;
    public const short RQ_USE_SCHOOLTICKET = 23130;
    public const short RS_USE_SCHOOLTICKET = 23131;
    public const short RS_SCHOOL_LASTDAY_RECORD = 23132;
    public const short RS_USER_SCHOOLTICKET = 23133;
    public const short RQ_SCHOOL_TIER_RANK = 23134;
    public const short RS_SCHOOL_TIER_RANK = 23135;
    public const short RQ_REVENGE_SCHOOL = 23136;
    public const short RS_REVENGE_SCHOOL = 23137;
    public const short RQ_LASTWEEK_SCHOOLRANK = 23138;
    public const short RS_LASTWEEK_SCHOOLRANK = 23139;
    public const short RQ_CONFIRM_LASTWEEK_SCHOOLRANK = 23140;
    public const short RS_CONFIRM_LASTWEEK_SCHOOLRANK = 23141;
    public const short RQ_ATTACK_HISTORY = 23142;
    public const short RS_ATTACK_HISTORY = 23143;
    public const short RQ_TOP_SCHOOL_RANKERS = 23144;
    public const short RS_TOP_SCHOOL_RANKERS = 23145;
    public const short RS_GAME_SCHOOL_RESULT = 23146;
    public const short RS_SCHOOL_TIERCHANGE = 23147;
    public const short RS_SCHOOL_USERS = 23148;
    public const short RS_PROVOKE_SCHOOL = 23149;
    public const short RQ_UPGRADECOSTS = 23150;
    public const short RS_UPGRADECOSTS = 23151;
    public const short RQ_GAME_PARAM = 23152;
    public const short RS_ABILITY_PARAM = 23153;
    public const short RQ_EXPERIENCE_GAME_START = 23154;
    public const short RS_MISC_PARAM = 23156;
    public const short RS_ONETIME_DISCOUNT_EVENT = 23157;
    public const short RQ_RESPONSE_ONETIMESALE_EVENT = 23158;
    public const short RS_RESPONSE_ONETIMESALE_EVENT = 23159;
    public const short RQ_SCHOOL_SCORES2 = 23160;
    public const short RS_SCHOOL_SCORES2 = 23161;
    public const short RS_USER_GLOVE = 23162;
    public const short RQ_COUNTRY_TOP3RANKERS = 23163;
    public const short RS_COUNTRY_TOP3RANKERS = 23164;
    public const short RQ_GET_SCHOOL_RANKERS = 23165;
    public const short RS_GET_SCHOOL_RANKERS = 23166;
    public const short RS_RECOMMEND_EXPR_AVATAR = 23170;
    public const short RQ_TIER_SCHOOL_SCORES = 23171;
    public const short RS_TIER_SCHOOL_SCORES = 23172;
    public const short RS_UNREG_SCHOOL = 23173;
    public const short RQ_SEND_KINGOFSCHOOL_LADDER = 23174;
    public const short RS_SEND_KINGOFSCHOOL_LADDER = 23175;
    public const short RQ_VOTE_KINGOFSCHOOL = 23176;
    public const short RQ_SCHOOL_BINGO_RANK = 23177;
    public const short RS_SCHOOL_BINGO_RANK = 23178;
    /// <summary>
    /// RS_VOTE_KINGOFSCHOOL 23179 is three above its request 23176, with the bingo pair 23177 and
    /// 23178 between them.
    /// </summary>
    public const short RS_VOTE_KINGOFSCHOOL = 23179;
    public const short RS_USER_STAGE_INFO = 23190;
    public const short RQ_RESULT_END = 23191;
    public const short RQ_SELECT_EVENT = 23192;
    public const short RS_EVENT_INFO = 23193;
    public const short RS_EVENT_RESULT = 23194;
    public const short RQ_SELECT_PACKAGE = 23195;
    public const short RS_SELECT_PACKAGE = 23196;
    public const short RQ_SELECT_STONE = 23197;
    public const short RS_SELECT_STONE = 23198;
    public const short RQ_STAGE_RESULT = 23199;
    public const short RS_STAGE_RESULT = 23200;
    public const short RS_USER_LEVEL_UPDATE = 23201;
    public const short RS_USER_EXP_UPDATE = 23202;
    public const short RQ_STONE_UPGRADE = 23203;
    public const short RS_STONE_UPRAGDE = 23204;
    /// <summary>
    /// 23205 through 23239 hold no constant, so the two message codes at 23240 and 23241 stand
    /// apart from the stage codes.
    /// </summary>
    public const short RS_MESSAGEBOX = 23240;
    public const short RS_MESSAGETOAST = 23241;

    /// <summary>
    /// The push codes 23297 to 23304 skip 23301, and the group requests at 23303 and 23304 have no
    /// reply names.
    /// </summary>
    public const short RQ_REGISTER_PUSH = 23297;
    public const short RS_REGISTER_PUSH = 23298;
    public const short RQ_UNREGISTER_PUSH = 23299;
    public const short RS_UNREGISTER_PUSH = 23300;
    public const short RQ_SEND_PUSH = 23302;
    public const short RQ_REGISTER_PUSH_GROUP = 23303;
    public const short RQ_UNREGISTER_PUSH_GROUP = 23304;

    public const short RQ_GET_NICKNAME = 23326;
    public const short RS_GET_NICKNAME = 23327;
    public const short RQ_GET_PROFILEURLS = 23328;
    public const short RS_GET_PROFILEURLS = 23329;
    public const short RQ_SELECT_SIDE_CONFIRM = 23330;
    public const short RQ_SELECT_SIDE = 23331;
    public const short RS_SELECT_SIDE = 23332;
    public const short RS_SIDE_SCORE = 23333;
    public const short RQ_CONFIRM_CENTURYBATTLE = 23334;
    public const short RQ_CHANGE_OPENINFOTOPUBLIC = 23335;
    public const short RS_FRIEND_OVERTAKEME = 23341;
    public const short RS_REOVERTAKE_FRIEND = 23342;
    public const short RQ_GET_NICKNAMESCHOOL = 23343;
    public const short RS_GET_NICKNAMESCHOOL = 23344;
    public const short RQ_USE_COUPON = 23345;
    public const short RS_USE_COUPON = 23346;
    public const short RQ_GET_INVITER_LIST = 23347;
    public const short RS_GET_INVITER_LIST = 23348;
    public const short RQ_INVITEE_SELECT_FRIEND = 23349;
    /// <summary>
    /// Both free-gem requests, 23351 and 23352, precede the single reply 23353; the codes at 23376
    /// to 23378 follow the same two-requests-one-reply layout.
    /// </summary>
    public const short RQ_FREE_GEM = 23351;
    public const short RQ_FREE_GEM_ALL = 23352;
    public const short RS_FREE_GEM = 23353;
    public const short RQ_EVENT_COUNTER = 23354;
    public const short RS_EVENT_COUNTER = 23355;
    public const short RQ_BINGO_STATUS = 23356;
    public const short RS_BINGO_STATUS = 23357;
    public const short RS_BINGO_CARD_STATUS = 23358;
    public const short RQ_BINGO_COLLECT_RESULT = 23359;
    public const short RS_BINGO_COLLECT_RESULT = 23360;
    public const short RQ_BINGO_OPEN_CARD = 23361;
    public const short RS_BINGO_OPEN_CARD = 23362;
    public const short RQ_PAPERCARD_STATUS = 23366;
    public const short RS_PAPERCARD_STATUS = 23367;
    public const short RS_PAPERCARD_LIST = 23368;
    public const short RQ_PAPERCARD_OPEN = 23369;
    public const short RS_PAPERCARD_OPEN = 23370;
    public const short RQ_PAPERCARD_EQUIP = 23371;
    public const short RS_PAPERCARD_EQUIP = 23372;
    public const short RQ_PAPERCARD_SELL = 23373;
    public const short RS_PAPERCARD_SELL = 23374;
    public const short RQ_EXTBILL_GEM = 23376;
    public const short RQ_EXTBILL_GEM_ALL = 23377;
    public const short RS_EXTBILL_GEM = 23378;
    public const short RQ_PAPERCARD_MERGE = 23379;
    public const short RS_PAPERCARD_MERGE = 23380;
    public const short RQ_DORMANT_SELECT_FRIEND = 23381;
    public const short RS_DORMANT_SELECT_FRIEND = 23382;
    public const short RS_PAPERCARD_ADD = 23383;

    /// <summary>
    /// The foreground and background requests at 25348 and 25349 have no reply names and stand
    /// alone between the 23xxx and 25xxx blocks.
    /// </summary>
    public const short RQ_ENTER_FOREGROUND = 25348;
    public const short RQ_ENTER_BACKGROUND = 25349;

    /// <summary>
    /// This block uses DP and DB prefixes; no constant holds 25620 to 25622, and 25632 and 25633
    /// form the only pair named with DB_RQ and DB_RS.
    /// </summary>
    public const short DP_SAVE_GAMEMONEY = 25601;
    public const short DB_UPDATE_COIN = 25602;
    public const short DB_RELOAD_ANNOUNCE = 25603;
    public const short DB_LOAD_SCHOOL_LADDER = 25604;
    public const short DB_CHANGE_SCHOOL_TIER = 25605;
    public const short DB_LOAD_SCHOOL_LADDER_COMPLETE = 25606;
    public const short DB_RELOAD_LEVEL_TABLE = 25607;
    public const short DB_RESET_LADDER = 25608;
    public const short DB_RESET_SCHOOL_LADDER_COMPLETE = 25609;
    public const short DB_SCHOOL_LADDER_SORT = 25610;
    public const short DB_RELOAD_CONFIG = 25611;
    public const short DB_RELOAD_ALL = 25612;
    public const short DB_CLOSE_SESSION = 25613;
    public const short DB_UPDATE_LADDER_SCORE = 25614;
    public const short DB_SHUTDOWN = 25615;
    public const short DB_SAVE_PLAY_HISTORY = 25616;
    public const short DB_REMOVE_USER_SCHOOL = 25617;
    public const short DB_RELOAD_SCHOOLLIST = 25618;
    public const short DB_START_NEW_SCHOOLMATCH = 25619;
    public const short DB_SAVE_SCHOOL_SCORE = 25623;
    public const short DB_SAVE_SCHOOL_USER_SCORE = 25624;
    public const short DB_USER_SCHOOL_LOGIN = 25625;
    public const short DB_SAVE_SCHOOL_ATTACK_LOG = 25626;
    public const short DB_SAVE_SCHOOL_LAST_WEEK_RANK = 25627;
    public const short DB_SAVE_SCHOOL_USER_VOTE_COUNT = 25628;
    public const short DB_LOAD_USER_SCHOOL_SCORE = 25629;
    public const short DB_USER_CACHE = 25630;
    public const short DB_USER_CACHE_LOADED = 25631;
    public const short DB_RQ_COMMAND = 25632;
    public const short DB_RS_COMMAND = 25633;
    public const short DB_SAVE_SCHOOL_BINGO = 25634;
    public const short DB_SAVE_KINGOFSCHOOL_LADDER = 25635;
    public const short DB_LOAD_USER_KINGOFSCHOOL_VOTE = 25636;
    public const short DB_ADD_USER_KINGOFSCHOOL_SCORE = 25637;
    public const short DB_END_KINGOFSCHOOL_LADDER = 25638;
    /// <summary>
    /// 25639 is the largest value in the struct, leaving room up to short.MaxValue 32767 for new
    /// positive codes.
    /// </summary>
    public const short DB_USER_SCHOOL_ENTERLOBBY = 25639;
}
