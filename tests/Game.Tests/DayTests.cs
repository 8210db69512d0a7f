using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Playing a day: a group's package and event, the day's end, death, revival, pass and restart.
	public class DayTests : IDisposable
	{
		readonly Play _play = new Play();
		Host.Game G { get { return _play.Game; } }
		static GameManager Gm { get { return GameManager.Instance; } }

		public void Dispose() { _play.Dispose(); }

		// ---- driving: clicks as the host sends them, each once the object takes it ----

		void Tap(string name, float limit = 30f)
		{
			for (float t = 0f; t < limit; t += 0.1f)
			{
				if (G.Click(name)) return;
				G.Wait(0.1f);
			}
			Assert.Fail("never clickable: " + name + "\n" + G.Show());
		}

		void Until(Func<bool> done, string what, float limit = 30f)
		{
			for (float t = 0f; t < limit && !done(); t += 0.1f) G.Wait(0.1f);
			Assert.True(done(), what + "\n" + G.Show());
		}

		void Shows(string label, string text) { Until(() => G.Label(label) == text, label + ": " + text); }

		void Next() { Tap("UITalk_Group/NextBtn"); }

		// A line typed out in full (with the player's name for "[user]"), then the tap that goes on.
		void Say(string line)
		{
			Shows("UITalk_Group/TalkLabel", line.Replace("[user]", Gm.UserName));
			Next();
		}

		static List<string> Lines(int dirId)
		{
			return Gm.DirDataManager.GetDirDataDesc(dirId).SceneList.Select(id => Gm.BalloonManager.GetBalloonDataDesc(id).Comment).ToList();
		}

		// The group text, the package in that slot and its confirm box, then the event's two lines: the answers show.
		void ChoosePackage(int slot)
		{
			Next();
			Tap("UIPackageUI/Package" + slot);
			Tap("UISubMsgBox_Group/OkBtn");
			Next();
			Next();
			G.Wait(1f);
		}

		// The answer in that slot and its result line: the result box shows and counts.
		void Answer(int slot)
		{
			Tap("Slot" + slot + "/ActiveGroup/Button");
			Next();
			G.Wait(3f);
		}

		List<string> Sent(string name)
		{
			return G.Server.Requests.Where(r => r.Name == name).Select(r => r.Reply).ToList();
		}

		GameServer.RequestRecord Last(string name)
		{
			return G.Server.Requests.Last(r => r.Name == name);
		}

		int ActiveStars()
		{
			return G.Find("UIMsgBox_Group/UIEffectGroup").GetComponent<StarGroupUI>().StarList.Count(s => s.gameObject.activeSelf);
		}

		// ---- jobs ----

		[Fact]
		public void AGroupPlaysFromThePackageToTheNextGroup()
		{
			_play.SignInAsGuest();
			Say(Gm.GroupTableManager.GetGroupDataDesc(1).Discript);
			Until(() => G.Find("UIPackageUI/Package1") != null, "package list");
			Assert.Equal(new[] { "버스 타기", "지하철 타기", "자가용 운전", "여행 떠나기" },
				Enumerable.Range(1, 4).Select(i => G.Label("UIPackageUI/Package" + i + "/Label")));
			Assert.Null(G.Find("UIPackageUI/Package5"));
			// The slot before the last is left disabled, also once the list has faded in.
			G.Wait(1.5f);
			Assert.False(G.Click("UIPackageUI/Package4"));

			Tap("UIPackageUI/Package1");
			Assert.Equal("[000000]버스 타기 테마를\n선택하시겠습니까?", G.Label("UISubMsgBox_Group/MsgLabel"));
			Tap("UISubMsgBox_Group/OkBtn");
			G.Wait(0.5f);
			Assert.Equal("1", Last("PACKAGE_SELECT").Fields["SELECT_ID"]);
			Assert.Equal(101, _play.ServerPlayer().CurrentEvent);

			// The event's lines come from DirDataTable/BalloonDataTable, the player's line with the name in it.
			List<string> lines = Lines(101);
			Assert.Contains(lines, l => l.Contains("[user]"));
			lines.ForEach(Say);

			// The answers: name, stars and the death percentage EventUI computes (DEAD_CHECK in millionths, less level * 0.02).
			Until(() => G.Label("Slot3/EventLable") == "버스 지붕에 올라탄다", "answers");
			Assert.Equal(new[] { "손잡이를 꼭 잡는다", "문 앞에 선다" }, new[] { G.Label("Slot1/EventLable"), G.Label("Slot2/EventLable") });
			Assert.Equal(new[] { "0 %", "19 %", "99 %" }, Enumerable.Range(1, 3).Select(i => G.Label("Slot" + i + "/StarGroup/DeadPerLabel")));
			Assert.Equal(new[] { 3, 2, 1 }, Enumerable.Range(1, 3).Select(i => G.Find("Slot" + i).GetComponent<SelectComp>().StarList.Count(s => s.activeSelf)));
			Assert.Null(G.Find("Slot4/StarGroup/DeadPerLabel"));

			GameServer.Player server = _play.ServerPlayer();
			Tap("Slot1/ActiveGroup/Button");
			Assert.Equal("1011", Last("EVENT_SELECT").Fields["SELECT_ID"]);
			Lines(1011).ForEach(Say);
			G.Wait(3f);
			Assert.Equal(new object[] { server.HP, server.Stress, (long)server.Money }, new object[] { Gm.PlayerData.HP_Value, Gm.PlayerData.StressValue, Gm.GameMoney });
			Assert.Equal(new[] { 94, 6 }, new[] { server.HP, server.Stress });
			Assert.Equal("94 / 100 ", G.Label("UIMsgBox_Group/HPLabel"));
			Assert.Equal(new[] { "94 / 100 ", "6 / 100 " }, new[] { G.Label("UIUserState_Group/HPLabel"), G.Label("UIUserState_Group/StressLabel") });
			Assert.Equal("[000000]30", G.Label("UIMsgBox_Group/CostValue"));
			Assert.Contains("[2478FF]" + Gm.ResultDocManger["LIVE_DOC"].GetTextDesc(1011) + "\n", G.Label("UIMsgBox_Group/SubDieTitle"));
			Assert.Equal(3, ActiveStars());

			Tap("UIMsgBox_Group/LongOKBtn");
			Until(() => G.Label("TopTitleLabel") == "낮 - 회사", "the next group");
			Assert.Equal(2, server.CurrentGroup);
			Say(Gm.GroupTableManager.GetGroupDataDesc(2).Discript);
			Until(() => G.Find("UIPackageUI/Package1") != null, "package list");
			Assert.Equal(new[] { "열심히 일하기", "땡땡이 치기", "몰래 낮잠" }, Enumerable.Range(1, 3).Select(i => G.Label("UIPackageUI/Package" + i + "/Label")));
			Assert.Null(G.Find("UIPackageUI/Package4"));
			Tap("UIPackageUI/Package2");
			Assert.Equal("100", G.Label("UISubMsgBox_Group/CostValue"));
		}

		[Fact]
		public void SurvivingTheLastGroupEndsTheDayAndStartsTheNext()
		{
			_play.SignInAsGuest();
			GameServer.Player server = _play.ServerPlayer();
			server.TutorialNumber = 10;   // past the tutorial: the day's end asks for the interstitial ad
			for (int group = 1; group <= 3; group++)
			{
				ChoosePackage(1);
				Answer(1);
				if (group < 3) Tap("UIMsgBox_Group/LongOKBtn");
			}
			Assert.Equal(new[] { 1, 8, 2 }, new[] { server.LiveDay, server.DayStars, server.Level });
			Assert.Equal(2u, Gm.PlayerData.Level);

			// The level gained: its box pays RewardDataTable's gold.
			Tap("UIMsgBox_Group/LongOKBtn");
			Until(() => G.Label("UISubMsgBox_Group/LevelUpRewardLabel") == "1,000", "level-up box");
			Assert.Equal(1000, Gm.LvRewardTableManager.GetDataDesc(2).Gold);
			Tap("UISubMsgBox_Group/OkBtn");

			// The day's box: grade 8's text from DayResultTable and the day's reward.
			Next();
			Until(() => G.Label("UIMsgBox_Group/LiveTitle") == "오늘도 무사히!!", "day box");
			Assert.Equal("[000000]" + Gm.DayResultTableManager.GetGradeString(8).Replace("[user]", Gm.UserName), G.Label("UIMsgBox_Group/SubDieTitle"));
			Assert.Equal("[000000]100", G.Label("UIMsgBox_Group/CostValue"));
			Assert.DoesNotContain("RESTART_GAME", _play.Requests());

			// OK asks for the interstitial ad (its stand-in never loads one) and plays the one-day effect; then
			// RESTART_GAME starts the next day.
			GameScene scene = UnityEngine.Object.FindObjectOfType<GameScene>();
			Until(() => scene.ActiveAdFlag, "the ad timer", 70f);
			Tap("UIMsgBox_Group/LongOKBtn");
			Assert.False(scene.ActiveAdFlag);
			OneDayEffectUI effect = scene.OnDayDirUI;
			Until(() => effect.OneDayEffectList[3].gameObject.activeSelf, "one-day effect");
			Until(() => G.Label("InGameUIGroups/LiveDay") == "1", "the next day");
			Assert.Contains("\"ONE_DAY_LIVE\"", Sent("RESTART_GAME").Single());
			Assert.Equal(GameServer.DayState.Playing, server.State);
			Next();
			Until(() => G.Label("UIPackageUI/Package1/Label") == "버스 타기", "the first group again");

			// The accumulated-reward button: its box offers the reward for an ad; the ad stand-in has none, so nothing is paid.
			Assert.Equal("80", G.Label("DayRewardLabel"));
			Tap("DayRewardBtn");
			Assert.Equal("80", G.Label("UISubMsgBox_Group/CostValue"));
			long money = Gm.GameMoney;
			Tap("UISubMsgBox_Group/RewardBtn");
			G.Wait(1f);
			Assert.Empty(Sent("EVENT_ADDREWARD"));
			Assert.Equal(money, Gm.GameMoney);
		}

		[Fact]
		public void DeathThenRestartBeginsANewLifeWithTheDeathInTheDeadList()
		{
			_play.SignInAsGuest();
			GameServer.Player server = _play.ServerPlayer();
			ChoosePackage(1);
			Answer(3);   // DEAD_CHECK 1000000: sure death

			Assert.Equal(new[] { "1013", "101" }, new[] { Last("EVENT_SELECT").Fields["SELECT_ID"], Last("EVENT_SELECT").Fields["EVENT_ID"] });
			Until(() => G.Label("UIMsgBox_Group/AdsLabel") == "부활", "death box");
			Assert.Contains("[2478FF]" + Gm.ResultDocManger["DEAD_DOC"].GetTextDesc(1013) + "\n", G.Label("UIMsgBox_Group/SubDieTitle"));
			Assert.Equal(GameServer.DayState.Dead, server.State);
			// HP 100 / stress 0 before, 98 / 2 after: the box shows the change
			Assert.Equal(new[] { "[ff0000]2", "[ff0000]2" }, new[] { G.Label("UIMsgBox_Group/HP_ResultValue"), G.Label("UIMsgBox_Group/ST_ResultValue") });

			Tap("UIMsgBox_Group/OkBtn");
			Tap("UISubMsgBox_Group/OkBtn");
			Until(() => Gm.PlayerData.UserDeadList.Count == 1, "RESTART_GAME's answer");
			Assert.Contains("\"RESTART\"", Sent("RESTART_GAME")[0]);
			Assert.Equal(new object[] { 100, 0 }, new object[] { Gm.PlayerData.HP_Value, Gm.PlayerData.StressValue });
			Assert.Equal(new[] { 101 }, Gm.PlayerData.UserDeadList);
			Assert.Equal(new[] { 101 }, server.DeadList);
			Assert.Equal(new object[] { 100, 0, 1, 1 }, new object[] { server.HP, server.Stress, server.CurrentGroup, server.QuestDeadCount });
			Assert.Equal("100 / 100 ", G.Label("UIUserState_Group/HPLabel"));
			Next();
			Until(() => G.Label("UIPackageUI/Package1/Label") == "버스 타기", "the first group of the new life");
		}

		[Fact]
		public void RevivalAsksItsPriceRefusesShortMoneyAndThenGoesOn()
		{
			_play.SignInAsGuest();
			GameServer.Player server = _play.ServerPlayer();
			ChoosePackage(1);
			server.HP = 6;   // a safe answer's three stars take the last HP: death by HP, not by the draw
			Answer(1);
			Until(() => G.Label("UIMsgBox_Group/AdsLabel") == "부활", "death box");
			Assert.Contains("\"HP_VALUE\":1", Sent("EVENT_SELECT").Single());

			server.Money = 100;
			Tap("UIMsgBox_Group/AdsBtn");
			Shows("UISubMsgBox_Group/RevivalCostLabel", "300");
			Tap("UISubMsgBox_Group/OkBtn");
			Shows("UISubMsgBox_Group/MsgLabel", "[000000]게임 머니가 부족합니다.");
			Assert.Equal(GameServer.DayState.Dead, server.State);
			Tap("UISubMsgBox_Group/OkBtn");

			server.Money = 1000;
			Tap("UIMsgBox_Group/AdsBtn");
			Tap("UISubMsgBox_Group/OkBtn");
			Until(() => G.Label("TopTitleLabel") == "낮 - 회사", "the next group");
			Assert.Equal(new[] { "EVENT_GET_REVIVAL_MONEY", "EVENT_USE_REVIVAL", "EVENT_GET_REVIVAL_MONEY", "EVENT_USE_REVIVAL" },
				_play.Requests().Where(n => n.Contains("REVIVAL")));
			Assert.Equal(new object[] { 100, 100, 700L }, new object[] { server.HP, Gm.PlayerData.HP_Value, Gm.GameMoney });
			Assert.Empty(Sent("RESTART_GAME"));
		}

		[Fact]
		public void PassSkipsTheEventToTheNextGroup()
		{
			_play.SignInAsGuest();
			GameServer.Player server = _play.ServerPlayer();
			ChoosePackage(1);
			Tap("UIEvent_Group/PassBtn");
			Shows("UISubMsgBox_Group/CostValue", "100");
			Tap("UISubMsgBox_Group/OkBtn");
			Until(() => G.Label("TopTitleLabel") == "낮 - 회사", "the next group");
			Assert.Equal(new[] { "EVENT_GETPASS_MONEY", "EVENT_USE_PASS" }, _play.Requests().Where(n => n.Contains("PASS")));
			Assert.Equal("101", Last("EVENT_USE_PASS").Fields["EVENT_ID"]);
			Assert.Equal(new object[] { 4900L, 100 }, new object[] { Gm.GameMoney, Gm.PlayerData.HP_Value });
			Assert.Empty(Sent("EVENT_SELECT"));
		}

		[Fact]
		public void APassTheServerRefusesHidesTheSpinner()
		{
			_play.SignInAsGuest();
			ChoosePackage(1);
			Tap("UIEvent_Group/PassBtn");
			Shows("UISubMsgBox_Group/CostValue", "100");
			_play.ServerPlayer().CurrentEvent = 0;   // the server holds no event to pass
			Tap("UISubMsgBox_Group/OkBtn");
			G.Wait(1f);
			Assert.Contains("\"ERR\"", Sent("EVENT_USE_PASS").Single());
			Assert.Null(G.Find("NetWorkDelayObj"));
		}

		[Fact]
		public void AfterALostConnectionTheReconnectBoxSignsTheGuestBackIn()
		{
			_play.SignInAsGuest();
			Next();
			string url = Gm.ServerURL;
			Gm.ServerURL = "http://127.0.0.1:1/";   // nothing listens there
			Tap("UIPackageUI/Package1");
			Tap("UISubMsgBox_Group/OkBtn");
			Shows("UISubMsgBox_Group/MsgLabel", "[000000]서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.");
			Gm.ServerURL = url;
			Tap("UISubMsgBox_Group/OkBtn");
			G.Wait(1f);
			Assert.Equal(_play.ServerPlayer().Id.ToString(), Last("REFRESH").Fields["USER_KEY"]);
		}

		[Fact]
		public void AQuizShowsNoOddsAndAWrongAnswerGetsTheQuizFailBox()
		{
			_play.SignInAsGuest();
			ChoosePackage(1);
			Answer(1);
			Tap("UIMsgBox_Group/LongOKBtn");
			G.Server.Seed = 4;   // its first draw falls in the quiz's share of ProbTable_WORK (80 : 20)
			ChoosePackage(1);    // 열심히 일하기, WORK
			Assert.Equal(120, _play.ServerPlayer().CurrentEvent);
			Until(() => G.Label("Slot2/EventLable") == "모르겠습니다", "answers");
			Assert.Null(G.Find("Slot1/StarGroup") ?? G.Find("Slot2/StarGroup"));   // no stars, no death percentage

			Answer(2);
			Assert.Contains("\"QUIZ\":0", Sent("EVENT_SELECT").Last());
			Until(() => G.Label("UIMsgBox_Group/LiveTitle") == "이벤트 결과!!", "result box");
			MsgBoxUI box = UnityEngine.Object.FindObjectOfType<MsgBoxUI>();
			Assert.True(box.UIGroup.QuizFailKorObj.activeSelf);
			Assert.Equal("Death_01", box.UIGroup.BG_Spr.spriteName);
			int key = -1;
			string first = Gm.ResultDocManger["FIRST_DEAD_DOC"].GetDocTypeRandomString("QUIZ", ref key).Replace("[user]", Gm.UserName);
			string end = Gm.ResultDocManger["END_DEAD_DOC"].GetDocTypeRandomString("QUIZ", ref key);
			Assert.Equal("[000000]" + first + "\n[2478FF]" + Gm.ResultDocManger["DEAD_DOC"].GetTextDesc(1202) + "\n[000000]" + end, G.Label("UIMsgBox_Group/SubDieTitle"));
		}

		// ---- rules the jobs rest on ----

		// An event id the table lacks, while the last event's NPC is still loaded, still sets up its answers.
		[Fact]
		public void AnEventMissingFromTheTableStillSetsUpItsAnswers()
		{
			_play.SignInAsGuest();
			ChoosePackage(1);
			GameScene scene = UnityEngine.Object.FindObjectOfType<GameScene>();
			scene.EventInfo(9999, new List<int> { 1012 });
			Assert.Equal(new object[] { 9999, "문 앞에 선다" }, new object[] { scene.SceneDirManager.DirectionData.EventID, scene.SceneDirManager.DirectionData.SelectDataList[0].SelectString });
		}

		// A death box whose ending row is missing from the ending table still opens with its revival button.
		[Fact]
		public void ADeathWhoseEndingRowIsMissingStillShowsTheDeathBox()
		{
			_play.SignInAsGuest();
			ChoosePackage(1);
			DocTableManager end = new DocTableManager();
			System.Xml.XmlDocument empty = new System.Xml.XmlDocument();
			empty.LoadXml("<xml></xml>");
			end.LoadFromXml(empty);
			Gm.ResultDocManger["END_DEAD_DOC"] = end;
			Answer(3);
			Until(() => G.Label("UIMsgBox_Group/AdsLabel") == "부활", "death box");
		}

		// A result that gains two levels fills the bar twice: the top bar shows the level between, and the
		// level-up box opens at the last level.
		[Fact]
		public void TwoLevelsGainedShowTheLevelBetweenAndThenTheLevelUpBox()
		{
			_play.SignInAsGuest();
			GameServer.Player server = _play.ServerPlayer();
			ChoosePackage(1);
			server.Exp = 290;   // + 30: level 1 to 3
			Answer(1);
			Assert.Equal(3, server.Level);
			GameObject box = UnityEngine.Object.FindObjectOfType<InGameUI>().UISubMsgBox_Group.gameObject;
			Until(() => G.Label("UIUserState_Group/LVLabel") == "2", "the level between");
			Assert.False(box.activeInHierarchy);
			Until(() => G.Label("UIUserState_Group/LVLabel") == "3" && box.activeInHierarchy, "level-up box");
		}

		// A choice list with one answer centres on that answer.
		[Fact]
		public void AListWithOneChoiceCentresOnIt()
		{
			_play.SignInAsGuest();
			InGameUI ui = UnityEngine.Object.FindObjectOfType<InGameUI>();
			ui.EventRefreshList(new List<int> { 1 }, true);
			Assert.Same(ui.UIEvent_Group.UIGroup.EventList[0].gameObject, ui.UIEvent_Group.UIGroup.Center.centeredObject);
		}

		[Fact]
		public void APackageDearerThanTheMoneyIsRefusedByTheClient()
		{
			_play.SignInAsGuest();
			GameServer.Player server = _play.ServerPlayer();
			ChoosePackage(1);
			server.Money = 50;   // the result answers MONEY 50 + 30
			Answer(1);
			Assert.Equal(80L, Gm.GameMoney);
			Tap("UIMsgBox_Group/LongOKBtn");
			Next();
			Tap("UIPackageUI/Package2");   // 땡땡이 치기, 100
			Tap("UISubMsgBox_Group/OkBtn");
			// The check writes its message into the box, which the same OK press then closes.
			SubMsgBoxUI box = UnityEngine.Object.FindObjectOfType<InGameUI>().UISubMsgBox_Group;
			Assert.Equal("[000000]게임 머니가 부족합니다.", box.UIGroup.MsgLabel.text);
			G.Wait(1f);
			Assert.Single(Sent("PACKAGE_SELECT"));
			Assert.True(G.Click("UIPackageUI/Package1"));
			Assert.Equal(80, server.Money);
		}

		// A skip pressed while a scene past the seventh waits goes on from there, not back to the seventh.
		[Fact]
		public void TheOneDayEffectsSkipNeverGoesBack()
		{
			_play.Start();
			OneDayEffectUI effect = UnityEngine.Object.FindObjectOfType<GameScene>().OnDayDirUI;
			effect.OneDayEffectList[6].EndScene = false;
			for (int i = 7; i < 9; i++)
			{
				SceneEffectData scene = new GameObject("OneDayScene" + i).AddComponent<SceneEffectData>();
				scene.SoundName = "";
				effect.OneDayEffectList.Add(scene);
			}
			effect.OneDayEffectList[8].EndScene = true;
			effect.OneDayShow(true);
			effect.StartOneDayDir(0);
			Until(() => effect.CurSceneNumber == 7, "the eighth scene waits");
			Tap("OnDayDirUI/SkipBtn");
			G.Wait(1f);
			Assert.Equal(8, effect.CurSceneNumber);
		}
	}
}
