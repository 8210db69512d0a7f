/*
 * Drives whole screens of the running game through Host.Game. Each test taps named objects, lets
 * simulated seconds pass, then reads labels, active flags and the requests the test server
 * recorded. Most tests use the shared Play helper. The diary and restart tests run their own
 * GameServer.Server, which survives a game restart, so a change to its player record shows what
 * the client reads at sign-in. The table tests point Application.dataPath at folders whose bundles
 * are missing or altered, and always restore it in finally because the path is process-wide.
 * Dispose disposes the play before stopping the own server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// StoryScene's other screens: the diary, the options, tips and the tutorial, Japanese devices, the table
	// reload and what a restart brings back.
	public class ScreenTests : IDisposable
	{
		/// <summary>
		/// Supplies the save folder and the game for most tests, and is disposed with the class
		/// instance.
		/// </summary>
		readonly Play _play = new Play();
		/// <summary>
		/// Stays null unless StartWithOwnServer runs, and Dispose stops it only in that case.
		/// </summary>
		GameServer.Server _server;

		public void Dispose()
		{
			_play.Dispose();
			if (_server != null) _server.Stop();
		}

		// The web server outlives the game, as the real one does: the game is stopped and started again
		// with the same save folder while the server keeps its players.
		Host.Game StartWithOwnServer()
		{
			// The server is made and started once per test. Later calls reuse it, players
			// included.
			if (_server == null) { _server = new GameServer.Server(); _server.Start(0); }
			// The previous game is disposed before the next starts on the same folder, so only one
			// game runs at a time.
			if (_play.Game != null) _play.Game.Dispose();
			_play.Game = Host.Game.Start("StoryScene", _play.Dir, _server.Url);
			_play.Game.Wait(3f);
			return _play.Game;
		}

		/// <summary>
		/// Taps the guest button, confirms the box it opens, then waits five seconds for the
		/// sign-in requests.
		/// </summary>
		void SignInAsGuest(Host.Game game)
		{
			game.Click("GuestLoginBtn");
			game.Wait(0.5f);
			game.Click("UISubMsgBox_Group/OkBtn");
			game.Wait(5f);
		}

		/// <summary>
		/// Inactive rows are left out, so the list holds only what is on screen, each row as "title
		/// progress".
		/// </summary>
		static List<string> Rows(List<ItemShopComp> rows)
		{
			return rows.Where(r => r.gameObject.activeSelf).Select(r => r.Title.text + " " + r.ProgressLabel.text).ToList();
		}

		[Fact]
		public void DiaryShowsTheBestDayTheDeathsOfEachThemeAndMarksTheEventsDiedIn()
		{
			// The first start creates the guest. The server's player is then given three dead
			// event ids and a best day of 4, and the second start signs in with the saved id and
			// reads them.
			SignInAsGuest(StartWithOwnServer());
			GameServer.Player player = _server.Players.Values.Single();
			player.DeadList.AddRange(new[] { 101, 105, 111 });
			player.BestLiveDay = 4;
			Host.Game game = StartWithOwnServer();
			game.Click("GameStartGroup/StartBtn");
			game.Wait(5f);

			Assert.True(game.Click("DIARY"));
			game.Wait(0.5f);
			Assert.True(game.Click("Sub_List/Sub1Btn"));
			game.Wait(0.5f);
			// The best day is shown with a colour tag in front of the number.
			Assert.Equal("[0099ff]4", game.Label("DiarySub_List/MainNumberLabel"));
			Assert.True(game.Click("DiarySub_List/MorningBtn"));
			game.Wait(0.5f);
			DeadGroupUI themes = UnityEngine.Object.FindObjectOfType<DeadGroupUI>();
			// Each theme row shows deaths over events. Across the three tabs, exactly one theme in
			// each tab shows 1/1, one for each dead id.
			Assert.Equal(new[] { "버스 1/1", "지하철 0/1", "자동차 0/1", "여행 0/1" }, Rows(themes.UIGroup.EventList));
			Assert.True(game.Click("DeadEventList/UIToggleGroup/TOGGLE_2"));
			game.Wait(0.5f);
			Assert.Equal(new[] { "일하기 1/1", "딴짓하기 0/1", "잠자기 0/1", "공사장 0/1" }, Rows(themes.UIGroup.EventList));
			Assert.True(game.Click("DeadEventList/UIToggleGroup/TOGGLE_3"));
			game.Wait(0.5f);
			Assert.Equal("저녁", game.Label("DeadEventList/TitleLabel"));
			Assert.Equal(new[] { "헬스장 0/1", "영화관 0/1", "회식 1/1" }, Rows(themes.UIGroup.EventList));

			// The second evening row has no death recorded, so its first event's BuySucc marker
			// stays hidden.
			Assert.True(game.Click(Host.Game.PathOf(themes.UIGroup.EventList[1].Button.gameObject)));
			game.Wait(0.5f);
			DeadInfoUI events = UnityEngine.Object.FindObjectOfType<DeadInfoUI>();
			Assert.Equal("영화관", game.Label("DeadInfoList/TitleLabel"));
			Assert.False(events.UIGroup.EventList[0].BuySucc.activeSelf);
			Assert.True(game.Click("DeadInfoList/ReturnListBtn"));
			game.Wait(0.5f);
			// The third evening row holds the death, so its event list marks the first event.
			Assert.True(game.Click(Host.Game.PathOf(themes.UIGroup.EventList[2].Button.gameObject)));
			Assert.Equal("회식", game.Label("DeadInfoList/TitleLabel"));
			Assert.Equal("회식의 밤", events.UIGroup.EventList[0].Title.text);
			Assert.True(events.UIGroup.EventList[0].BuySucc.activeSelf);
		}

		[Fact]
		public void OptionsSwitchSoundAndSpeedSendCouponsOpenHelpLogOutAndAreReadBackOnTheNextStart()
		{
			// A coupon worth 1000 gold is registered on the server before the options are used.
			Host.Game game = _play.SignInAsGuest();
			game.Server.Coupons["HELLO"] = 1000;
			GameManager gm = GameManager.Instance;
			// The options panel does not exist until OptionBtn is tapped.
			Assert.Null(game.Find("OptionUIGroups"));
			Assert.True(game.Click("OptionBtn"));
			game.Wait(0.5f);
			Assert.NotNull(game.Find("OptionUIGroups"));

			// Each sound switch changes the GameManager flag and its label together.
			Assert.True(game.Click("BgSoundBtn"));
			Assert.True(game.Click("EffectSoundBtn"));
			Assert.Equal(new object[] { false, "OFF", false, "OFF" },
				new object[] { gm.BgSoundFlag, game.Label("BgSoundLabel"), gm.EffectSoundFlag, game.Label("EffectSoundLabel") });
			var speeds = new List<string>();
			// Three taps give 0.01, 0.1 and 0.05 in that order. The fourth tap after the loop
			// brings the speed back to 0.01, which the restart check expects.
			for (int i = 0; i < 3; i++)
			{
				game.Click("SpeedBtn");
				speeds.Add(gm.TalkSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + game.Label("SpeedLabel"));
			}
			Assert.Equal(new[] { "0.01 빠르게", "0.1 느리게", "0.05 보통" }, speeds);
			game.Click("SpeedBtn");

			// A good code pays once, then answers used; an empty code is sent as it is and answers wrong.
			var answers = new List<string>();
			foreach (string code in new[] { "HELLO", "HELLO", "" })
			{
				game.Type("Coupon_Label", code);
				Assert.True(game.Click("CouponBtn"));
				game.Wait(0.5f);
				answers.Add(game.Label("UISubMsgBox_Group/MsgLabel"));
				game.Click("UISubMsgBox_Group/ErrorOkBtn");
			}
			// The server log shows the empty code was posted as it is, not filtered out on the
			// client.
			Assert.Equal(new[] { "HELLO", "HELLO", "" }, game.Server.Requests.Where(r => r.Name == "EVENT_CODE").Select(r => r.Fields["CODE"]));
			Assert.Equal(new[] { "[000000]이벤트 보상으로 \n골드 1,000 을 받았습니다.", "[000000]이미 이벤트 보상을 \n받으셨습니다.",
				"[000000]쿠폰 정보가 다릅니다. \n확인 부탁드립니다.~♡" }, answers);
			// Starting money of 5000 plus one coupon payment. The used and wrong answers add
			// nothing.
			Assert.Equal(5000 + 1000, gm.GameMoney);

			Assert.True(game.Click("QABtn"));
			// OpenURL is seen only as a log line recorded by the host.
			Assert.Contains("[log] [Application.OpenURL] https://support.example/", game.LogLines);

			// GoogleBtn in the options logs out: the saved PLAYERINFO is emptied and the guest
			// button returns.
			Assert.True(game.Click("GoogleBtn"));
			game.Wait(2f);
			Assert.Equal("", PlayerPrefs.GetString("PLAYERINFO"));
			Assert.True(game.Find("LoginGroup/GuestLoginBtn").activeInHierarchy);
			Assert.Null(game.Find("GameStartGroup/StartBtn"));

			// The restart reads the options back, with both sounds off and the speed left by the
			// fourth tap. With the id gone, no start button appears.
			game = _play.Start();
			gm = GameManager.Instance;
			Assert.Equal(new object[] { false, false, 0.01f }, new object[] { gm.BgSoundFlag, gm.EffectSoundFlag, gm.TalkSpeed });
			Assert.False(game.Click("GameStartGroup/StartBtn"));
		}

		[Fact]
		public void ATipShowsAfter15SecondsOfPlayAndTheTutorialStepsWithTheServersNumber()
		{
			Host.Game game = _play.SignInAsGuest();
			TutorialUI tutorial = UnityEngine.Object.FindObjectOfType<TutorialUI>();
			// No tip label exists right after sign-in. The seven-second wait brings the first one
			// up.
			Assert.Null(game.Label("TipUIGroup/TopLabel"));
			game.Wait(7f);
			Assert.Equal("[팁] 스트레스가 가득 차면 위험해요.", game.Label("TipUIGroup/TopLabel"));

			game.Click("UITalk_Group/NextBtn");
			game.Wait(3f);
			// After the first talk step the tutorial is on step 1. Its [T_1] prefab is created
			// under GroupListParent, and the direction panel shows.
			Assert.Equal(1, tutorial.CurTutoID);
			Assert.Equal("GroupListParent/[T_1](Clone)", tutorial.CurTurDataList.transform.parent.name + "/" + tutorial.CurTurDataList.name);
			Assert.True(tutorial.UIGroup.DirPanel.gameObject.activeSelf);

			game.Click("Package1");
			game.Wait(1f);
			game.Click("UISubMsgBox_Group/OkBtn");
			game.Wait(6f);
			// After the package event the game holds the server's tutorial number 2. The current
			// step prefab is cleared until the next talk steps run.
			Assert.Equal(2, GameManager.Instance.TutorialNumber);
			Assert.True(tutorial.CurTurDataList == null);
			game.Click("UITalk_Group/NextBtn");
			game.Wait(3f);
			game.Click("UITalk_Group/NextBtn");
			game.Wait(3f);
			Assert.Equal(2, tutorial.CurTutoID);
			// Two talk steps later the client shows step 2, the number the server sent.
			Assert.Equal("[T_2](Clone)", tutorial.CurTurDataList.name);
		}

		[Fact]
		public void AJapaneseDeviceShowsJapaneseTitlesAndLabelsAndLoadsTheJapaneseTables()
		{
			// LANG is saved and put back in finally, because environment variables are shared by
			// the whole process.
			string lang = Environment.GetEnvironmentVariable("LANG");
			Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
			try
			{
				Host.Game game = _play.Start("IntroScene", 0.1f);
				// JapanValue is already set while the intro runs, and it still holds after
				// StoryScene loads.
				Assert.True(GameManager.Instance.JapanValue);
				game.Wait(6f);
				GameScene scene = UnityEngine.Object.FindObjectOfType<GameScene>();
				Assert.True(GameManager.Instance.JapanValue);
				Assert.Equal(new object[] { true, false, "同期", "ログイン" },
					new object[] { scene.Jar_Title.activeSelf, scene.KOR_Title.activeSelf, game.Label("G_Plus_Label"), scene.LoginLabel.text });
				// The group table is read from the Japanese tables, not the Korean ones.
				Assert.Equal("朝 - 家", GameManager.Instance.GroupTableManager.GetGroupDataDesc(1).Name);

				SignInAsGuest(game);
				// The nickname sent with AUTO_LOGIN also comes from the Japanese text.
				Assert.Equal("家の中の", game.Server.Requests.Single(r => r.Name == "AUTO_LOGIN").Fields["NICKNAME"]);
				Assert.Equal("朝 - 家", game.Label("TopTitleLabel"));
				game.Click("OptionBtn");
				game.Wait(0.5f);
				Assert.Equal(new[] { "設定", "普通" }, new[] { game.Label("OptionUIGroups/TitleLabel"), game.Label("SpeedLabel") });
				// The coupon field's prompt is not its text: confirming it untouched sends no code.
				Assert.True(game.Click("CouponBtn"));
				game.Wait(0.5f);
				Assert.Equal("", game.Server.Requests.Single(r => r.Name == "EVENT_CODE").Fields["CODE"]);

				// The diary's home/store/diary tabs and the in-app gold question are in Japanese too.
				Assert.True(game.Click("DIARY"));
				game.Wait(0.5f);
				Assert.Equal(new[] { "家", "ストア", "日記帳" }, new[] { 1, 2, 3 }.Select(i => game.Label("Sub_List/UIDiaryToggleGroup/Toggle_" + i + "Label")));
				UnityEngine.Object.FindObjectOfType<InGameUI>().UIGroup.Shop_Groups.OnSelectItemEvent(401);
				game.Wait(0.5f);
				// Opening item 401's buy box directly shows the price question in its Japanese
				// form.
				Assert.Equal("[000000]ゴールド 10000 を\n1100ウォンで購入しますか?", game.Label("UISubMsgBox_Group/MsgLabel"));
			}
			finally { Environment.SetEnvironmentVariable("LANG", lang); }
		}

		[Fact]
		public void ClosingTheShareWindowDestroysItsScreenshot()
		{
			Host.Game game = _play.SignInAsGuest();
			SharedUI share = UnityEngine.Object.FindObjectOfType<GameScene>().FaceBookSharedUIGroup;
			share.SharedUIShow(true);
			game.Wait(0.5f);
			Sprite shot = share.UIGroup.CaptureSpr.sprite2D;
			// Unity's overloaded == makes a destroyed object compare equal to null. The screenshot
			// sprite must be live while the window is open.
			Assert.True(shot != null);
			Assert.True(game.Click("FaceBookSharedUIGroup/OkBtn"));
			game.Wait(0.1f);
			// Pressing OkBtn must destroy the captured sprite and its texture.
			Assert.True(shot == null && shot.texture == null);
		}

		[Fact]
		public void WhenTheTablesFailToLoadTheReloadBoxShowsAndItsOkReloadsThemAndTheGameGoesOn()
		{
			// The host has registered its prefabs; the game then looks for its table bundle in a folder without it.
			Host.Game game = _play.Game = Host.Game.Start("StoryScene", _play.Dir);
			string assets = Application.dataPath;
			// This folder does not exist, so every table load fails. dataPath is restored in
			// finally before the reload is tried.
			Application.dataPath = Path.Combine(_play.Dir, "NoAssets");
			try
			{
				// The reload box appears after about fifty seconds. The further fifty seconds show
				// it does not reload by itself, since the group table is still empty afterwards.
				game.Wait(51f);
				Assert.Equal("[000000]게임 데이타 로드에 실패 하였습니다.\n재접속 합니다.~♡", game.Label("UISubMsgBox_Group/MsgLabel"));
				game.Wait(50f);
			}
			finally { Application.dataPath = assets; }
			Assert.Equal(0, GameManager.Instance.GroupTableManager._dataTable.Count);

			// With dataPath restored, OkBtn reloads. Only the auth check and the version bundle
			// are fetched, and then the three group rows are loaded.
			Assert.True(game.Click("UISubMsgBox_Group/OkBtn"));
			game.Wait(2f);
			Assert.Null(game.Find("UISubMsgBox_Group/MsgLabel"));
			Assert.Equal(new[] { "AUTH_CHECKER", "patch/QOD_PATCH/TEST_VERSION_DATA/VersionTableData.unity3D" }, _play.Requests());
			Assert.Equal(1, GameManager.Instance.VersionManager._dataTable.Count);
			Assert.Equal(3, GameManager.Instance.GroupTableManager._dataTable.Count);

			// After the reload the game goes on normally: sign-in reaches GAME_START, and the
			// first group's title shows.
			SignInAsGuest(game);
			Assert.Contains("GAME_START", _play.Requests());
			Assert.Equal("아침 - 집", game.Label("TopTitleLabel"));
		}

		[Fact]
		public void AReloadWhoseVersionBundleCannotBeFetchedShowsTheReloadBoxAndStillLoadsTheTables()
		{
			_play.Start();
			GameManager gm = GameManager.Instance;
			// Nothing answers on port 1 of localhost, so the version bundle fetch fails.
			gm.PatchURL = "http://127.0.0.1:1/";
			bool done = false;
			gm.StartCoroutine(GameManager.ReloadTableData(() => done = true));
			_play.Game.Wait(62f);

			// Even though the fetch failed, the done callback still runs, the reload box shows,
			// and all three group rows are loaded.
			Assert.True(done);
			Assert.Equal("[000000]게임 데이타 로드에 실패 하였습니다.\n재접속 합니다.~♡", _play.Game.Label("UISubMsgBox_Group/MsgLabel"));
			Assert.Equal(3, gm.GroupTableManager._dataTable.Count);
		}

		[Fact]
		public void TwoGroupsOnOneStageStillLoadTheGroupTable()
		{
			// A copy of the tables in which the night group shares the day group's stage.
			string assets = Application.dataPath, tables = "StreamingAssets/Windows/DevTable/TableData.unity3D";
			// The whole bundle folder is copied, so the group XML is the only difference.
			string copy = Path.Combine(_play.Dir, "Assets");
			Directory.CreateDirectory(Path.Combine(copy, tables));
			foreach (string file in Directory.GetFiles(Path.Combine(assets, tables)))
				File.Copy(file, Path.Combine(copy, tables, Path.GetFileName(file)));
			string groups = Path.Combine(copy, tables, "GroupDataTable.xml");
			// The night group's stage is renamed to the day group's, so two rows share COMPANY.
			File.WriteAllText(groups, File.ReadAllText(groups).Replace("<STAGE>COMPANY_NIGHT</STAGE>", "<STAGE>COMPANY</STAGE>"));

			_play.Game = Host.Game.Start("StoryScene", _play.Dir);
			// dataPath points at the copy only for the first three seconds, while the tables load.
			Application.dataPath = copy;
			try { _play.Game.Wait(3f); }
			finally { Application.dataPath = assets; }
			// Loading must still finish with all three groups despite the shared stage.
			Assert.True(GameManager.Instance.GroupTableManager.IsLoaded);
			Assert.Equal(3, GameManager.Instance.GroupTableManager._dataTable.Count);
		}

		[Fact]
		public void AfterARestartTheIdOptionsQuestsThemesAndPlacedObjectsComeBack()
		{
			Host.Game game = StartWithOwnServer();
			SignInAsGuest(game);
			// These taps turn off background sound, pass the first talk, level up package 1 and
			// open the morning theme items. The talk step gets three seconds, the rest half a
			// second.
			foreach (string tap in new[] { "OptionBtn", "BgSoundBtn", "CloseBtn",
				"UITalk_Group/NextBtn", "Package1/UpGroup/UpBtn", "UISubMsgBox_Group/OkBtn",
				"SHOP", "Main_List/ThemaBtn", "Sub_List/Sub1Btn" })
			{
				Assert.True(game.Click(tap), tap);
				game.Wait(tap == "UITalk_Group/NextBtn" ? 3f : 0.5f);
			}
			ShopUI_ItemList items = UnityEngine.Object.FindObjectOfType<ShopUI_ItemList>();
			for (int i = 0; i < 2; i++)   // bought, then placed
			{
				Assert.True(game.Click(Host.Game.PathOf(items.UIGroup.EventList.Single(r => r.gameObject.activeInHierarchy && r.SlotNumber == 331).Button.gameObject)));
				game.Wait(0.5f);
				Assert.True(game.Click("UISubMsgBox_Group/OkBtn"));
				game.Wait(0.5f);
			}
			// Gathers the saved id, the sound flag, the quests, the theme levels and the placed
			// items as strings, so the state before and after compares as a single array.
			Func<string[]> state = () =>
			{
				RS_ClientUser_Info me = GameManager.Instance.PlayerData;
				return new[] { GameManager.Instance.SavePlayerData.GetValueString("ID"), GameManager.Instance.BgSoundFlag.ToString(),
					string.Join(",", me.UserQuestList.Select(q => q.QuestData + ":" + q.Value)),
					string.Join(",", me.UserThemaList.Select(t => t.PackageID + ":" + t.Level)),
					string.Join(",", me.UserActiveItemList.Select(a => a.ItemID)) };
			};
			string[] before = state();
			// Sound is off, item 331 is placed, and package 1 is at level 2 after its level-up.
			Assert.Equal(new[] { "False", "331" }, new[] { before[1], before[4] });
			Assert.Contains("1:2", before[3].Split(','));

			// Same folder and same server. StartBtn signs in with the saved id.
			game = StartWithOwnServer();
			Assert.True(game.Click("GameStartGroup/StartBtn"));
			game.Wait(5f);

			// GUEST_LOGIN must carry the id the save held before the restart.
			Assert.Equal(before[0], _server.Requests.Last(r => r.Name == "GUEST_LOGIN").Fields["USER_KEY"]);
			Assert.Equal(before, state());
		}

		// ---- the rules these screens rest on

		[Fact]
		public void TipsGoThroughTheTableInTurnAndWrapToTheFirst()
		{
			// Six fifteen-second waits read one tip each.
			Host.Game game = _play.Start("StoryScene", 0.5f);
			var tips = new List<string>();
			for (int i = 0; i < 6; i++)
			{
				game.Wait(15f);
				tips.Add(game.Label("TipUIGroup/TopLabel"));
			}
			var table = GameManager.Instance.TipTableManager;
			// The tips run through table ids 2 to 6 and then wrap round to 1.
			Assert.Equal(new[] { 2, 3, 4, 5, 6, 1 }.Select(id => "[팁] " + table.GetTextDesc(id)), tips);
		}

		[Fact]
		public void APlayerPastTheTutorialGetsNoTutorialStep()
		{
			Host.Game game = _play.SignInAsGuest();
			// The server's number is raised after sign-in, so the replies to the later steps carry
			// 10.
			_play.ServerPlayer().TutorialNumber = 10;
			game.Click("UITalk_Group/NextBtn");
			game.Wait(3f);
			game.Click("Package1");
			game.Wait(1f);
			game.Click("UISubMsgBox_Group/OkBtn");
			game.Wait(6f);
			game.Click("UITalk_Group/NextBtn");
			game.Wait(3f);
			game.Click("UITalk_Group/NextBtn");
			game.Wait(3f);

			TutorialUI tutorial = UnityEngine.Object.FindObjectOfType<TutorialUI>();
			Assert.Equal(10, GameManager.Instance.TutorialNumber);
			// No step prefab is loaded, the view collider is off, and the event grid's first slot
			// is present.
			Assert.True(tutorial.CurTurDataList == null);
			Assert.False(tutorial.UIGroup.ViewCollider.enabled);
			Assert.NotNull(game.Find("UIEvent_Group/SelectGrid/Slot1"));
		}

		[Fact]
		public void AfterALogOutANewGuestDoesNotTakeOverTheLastPlayersQuests()
		{
			Host.Game game = _play.SignInAsGuest();
			game.Click("OptionBtn");
			game.Wait(0.5f);
			game.Click("GoogleBtn");
			game.Wait(2f);
			SignInAsGuest(game);

			// The second guest is a new server player, 1002, after 1001. The client's quest ids
			// match the new player's, not those left from the first sign-in.
			Assert.Equal(new[] { 1001, 1002 }, game.Server.Players.Keys.OrderBy(k => k));
			Assert.Equal(game.Server.GetPlayer(1002).Quests.Select(q => q.Id), GameManager.Instance.PlayerData.UserQuestList.Select(q => q.QuestData));
		}

		[Fact]
		public void AReloadAfterAGoodLoadKeepsOneProbTableAPackageAndTheSixDocTables()
		{
			_play.Start();
			GameManager gm = GameManager.Instance;
			bool done = false;
			int progressCalls = 0;
			// The progress callback only counts its calls and returns an empty enumerator.
			gm.StartCoroutine(GameManager.ReloadTableData(() => done = true, (comment, progress) => { progressCalls++; return new object[0].GetEnumerator(); }));
			_play.Game.Wait(2f);

			Assert.True(done);
			Assert.NotEqual(0, progressCalls);
			// After a second load there is one prob table per package name, in the same order, and
			// six doc tables. No error line is logged.
			Assert.Equal(gm.PackageTableManager.PackageNameList, gm.ProbTableList.Select(p => p.SubName));
			Assert.Equal(6, gm.ResultDocManger.Count);
			Assert.DoesNotContain(_play.Game.LogLines, l => l.StartsWith("[error]"));
		}
	}
}
