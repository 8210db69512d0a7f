/*
 * Covers the path from launch to play: the intro's logos fading into StoryScene, start-up's
 * AUTH_CHECKER and table loading, and the guest sign-in chain, whose request names are checked in
 * order. Some tests break the chain on purpose, with an unknown session cookie or a server URL
 * nothing answers, and check that the client ends cleanly and can try again. Each test gets its
 * own Play, disposed after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The start: the intro, StoryScene's start-up, and the sign-ins.
	public class StartTests : IDisposable
	{
		readonly Play _play = new Play();

		public void Dispose() { _play.Dispose(); }

		[Fact]
		public void IntroFadesTheLogosThenLoadsStoryScene()
		{
			_play.Start("IntroScene", 1.05f);
			IntroUI intro = UnityEngine.Object.FindObjectOfType<IntroUI>();
			// The platform logo is fully shown at the start, within two decimal places.
			Assert.Equal(1f, intro.UIGroup.PlatFormSpr.alpha, 2);

			// After the next wait both logos are inactive. After a further wait the company logo
			// is fully shown, and only half a second later does StoryScene exist.
			_play.Game.Wait(1.1f);
			Assert.False(intro.UIGroup.PlatFormSpr.gameObject.activeSelf);
			Assert.False(intro.UIGroup.CompSpr.gameObject.activeSelf);

			_play.Game.Wait(0.7f);
			Assert.True(intro.UIGroup.CompSpr.gameObject.activeSelf);
			Assert.Equal(1f, intro.UIGroup.CompSpr.alpha, 2);
			Assert.Null(UnityEngine.Object.FindObjectOfType<GameScene>());

			_play.Game.Wait(0.5f);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<GameScene>());
		}

		[Fact]
		public void StartUpLoadsTheTablesAndTheOptionsAndShowsTheLoginButtons()
		{
			// The options file is Base64 of JSON, the form JsonBase64Data reads. Start-up should
			// therefore find background sound off and the speed at 0.1.
			string options = "{\"BgSoundOption\":false,\"TalkSpeed\":0.1}";
			File.WriteAllText(Path.Combine(_play.Dir, "SaveData.txt"), Convert.ToBase64String(Encoding.UTF8.GetBytes(options)));

			_play.Start();

			GameManager gm = GameManager.Instance;
			// AUTH_CHECKER is the first request, and its reply supplies PatchURL.
			Assert.Equal("AUTH_CHECKER", _play.Requests().First());
			Assert.Equal(_play.Game.Server.PatchUrl, gm.PatchURL);
			Assert.Equal("아침 - 집", gm.GroupTableManager.GetGroupDataDesc(1).Name);
			Assert.Equal(_play.Game.Server.Tables.Packages.Count, gm.PackageTableManager._dataTable.Count);
			// There is one prob table per package name, in package order, and none is empty.
			Assert.Equal(gm.PackageTableManager.PackageNameList, gm.ProbTableList.Select(p => p.SubName));
			Assert.True(gm.ProbTableList.All(p => p._dataTable.Count > 0));
			Assert.Equal(new[] { 1011, 1012, 1013, 0 }, gm.EventTableManager.GetLvThemaKindList("BUS"));
			// The keys are sorted first, because a dictionary's enumeration order is not defined.
			Assert.Equal(new[] { "DEAD_DOC", "END_DEAD_DOC", "END_LIVE_DOC", "FIRST_DEAD_DOC", "FIRST_LIVE_DOC", "LIVE_DOC" }, gm.ResultDocManger.Keys.OrderBy(k => k));
			Assert.False(gm.BgSoundFlag);
			Assert.Equal(0.1f, gm.TalkSpeed);
			Assert.True(_play.Game.Find("LoginGroup/GuestLoginBtn").activeInHierarchy);
			Assert.True(_play.Game.Find("LoginGroup/G_PlusLoginBtn").activeInHierarchy);
		}

		[Fact]
		public void GuestSignInRunsTheChainAndALaterStartSignsInWithTheSavedId()
		{
			_play.SignInAsGuest();

			// Requests starting with AuthGooglePlus are dropped before nine are taken, so only the
			// guest chain's order is checked.
			Assert.Equal(new[] { "AUTH_CHECKER", "AUTO_LOGIN", "GROUP_INFO", "INIT_GROUPDATA", "USER_INFO", "QUEST_INFO", "ITEM_INFO", "DIARY_INFO", "GAME_START" },
				_play.Requests().Where(n => !n.StartsWith("AuthGooglePlus")).Take(9));
			GameServer.Player server = _play.ServerPlayer();
			RS_ClientUser_Info player = GameManager.Instance.PlayerData;
			// Server ints are cast to the client's types (uint level, long money) so the boxed
			// values compare equal.
			Assert.Equal(new object[] { (uint)server.Level, server.HP, server.Stress, (long)server.Money },
				new object[] { player.Level, player.HP_Value, player.StressValue, GameManager.Instance.GameMoney });
			Assert.Equal(server.Quests.Count, player.UserQuestList.Count);
			// The server id is saved as the ID field, and later starts sign in with it.
			Assert.Equal(server.Id.ToString(), GameManager.Instance.SavePlayerData.GetValueString("ID"));
			Assert.Contains("오늘도", _play.Game.Label("UITalk_Group/TalkLabel"));
			// The title panel has faded with the sign-in buttons on it, and no result box is up yet.
			Assert.False(_play.Game.Click("GuestLoginBtn"));
			Assert.False(_play.Game.Click("UIMsgBox_Group/LongOKBtn"));

			// The second start finds the saved id. StartBtn appears, and GUEST_LOGIN carries that
			// id as USER_KEY.
			_play.Game.Dispose();
			_play.Start();
			Assert.True(_play.Game.Click("GameStartGroup/StartBtn"));
			_play.Game.Wait(5f);

			GameServer.RequestRecord login = _play.Game.Server.Requests.Single(r => r.Name == "GUEST_LOGIN");
			Assert.Equal(server.Id.ToString(), login.Fields["USER_KEY"]);
			Assert.Contains("USER_INFO", _play.Requests());
			Assert.Contains("오늘도", _play.Game.Label("UITalk_Group/TalkLabel"));
		}

		[Fact]
		public void AGuestSignInThatGetsNoReplyHidesTheSpinnerAndCanBeTriedAgain()
		{
			_play.Start();
			string url = GameManager.Instance.ServerURL;
			GameManager.Instance.ServerURL = "http://127.0.0.1:1/";   // nothing listens there
			_play.Game.Click("GuestLoginBtn");
			_play.Game.Wait(0.5f);
			_play.Game.Click("UISubMsgBox_Group/OkBtn");
			_play.Game.Wait(1f);
			// The failed request must take down the delay spinner and log no error, so the guest
			// button works again.
			Assert.Null(_play.Game.Find("NetWorkDelayObj"));
			Assert.DoesNotContain(_play.Game.LogLines, l => l.StartsWith("[error]"));

			GameManager.Instance.ServerURL = url;
			// With the real URL back, the same button signs in normally.
			Assert.True(_play.Game.Click("GuestLoginBtn"));
			_play.Game.Wait(0.5f);
			_play.Game.Click("UISubMsgBox_Group/OkBtn");
			_play.Game.Wait(5f);
			Assert.Contains("오늘도", _play.Game.Label("UITalk_Group/TalkLabel"));
		}

		[Fact]
		public void AStartUpStepAnsweredWithAnErrorOrNothingEndsTheChainAndSaysSo()
		{
			_play.SignInAsGuest();
			ClientWebNetWork chain = ClientWebNetWork.Instance;
			int ended = 0;
			chain.OnInitUserInfoEvent += v => ended++;
			GameManager.Instance.Cookie = "SID=999";   // a session the server does not know: ERR_NOLOGIN
			// Locks the packet gate, runs one step, then expects the lock to be released, which
			// happens only if the chain ends.
			void Ends(Action step)
			{
				chain.LockPacket(true);
				step();
				_play.Game.Wait(0.5f);
				Assert.False(chain.IsLockPacket());
			}
			Ends(chain.UserGroupRequest);
			Ends(chain.UserDataRequest);
			Ends(chain.UserDiaryDeadData);
			GameManager.Instance.ServerURL = "http://127.0.0.1:1/";   // no reply at all
			Ends(chain.UserItemDataRequest);
			// Each of the four ended steps raised OnInitUserInfoEvent once.
			Assert.Equal(4, ended);
		}

		[Fact]
		public void TwoPostsAtOnceEachGetTheirOwnReplyAndANullFormSendsNothing()
		{
			_play.Start();
			WebNetworkClient web = WebNetworkClient.Instance;
			string auth = null, group = null;
			// Both posts run at the same time. Each callback must get its own reply: the auth one
			// holds the patch URL, and the group one is refused for lack of a login.
			web.StartCoroutine(web.WebPostData("AUTH_CHECKER", new WWWForm(), d => auth = d));
			web.StartCoroutine(web.WebPostData("GROUP_INFO", new WWWForm(), d => group = d));
			_play.Game.Wait(0.2f);
			Assert.Contains(_play.Game.Server.PatchUrl, auth);
			Assert.Contains("ERR_NOLOGIN", group);

			int sent = _play.Requests().Count;
			// A null form sends nothing and logs no error.
			web.StartCoroutine(web.WebPostData("GROUP_INFO", null, d => group = d));
			_play.Game.Wait(0.2f);
			Assert.Equal(sent, _play.Requests().Count);
			Assert.DoesNotContain(_play.Game.LogLines, l => l.StartsWith("[error]"));
		}

		[Fact]
		public void WithNoSavedIdNoGuestLoginIsSent()
		{
			_play.Start();
			// With no saved id StartBtn is absent. Calling OnGameStartEvent directly still sends
			// no GUEST_LOGIN.
			Assert.False(_play.Game.Click("GameStartGroup/StartBtn"));
			UnityEngine.Object.FindObjectOfType<GameScene>().OnGameStartEvent("홍길동");
			_play.Game.Wait(1f);
			Assert.DoesNotContain("GUEST_LOGIN", _play.Requests());
		}

		[Fact]
		public void GoogleSignInIsRefusedAndTheLoginButtonsStay()
		{
			_play.Start();
			Assert.True(_play.Game.Click("G_PlusLoginBtn"));
			_play.Game.Wait(1f);

			// Only the start-up AUTH_CHECKER is recorded. The guest button stays, and no start
			// button appears.
			Assert.Equal(new[] { "AUTH_CHECKER" }, _play.Requests());
			Assert.True(_play.Game.Find("LoginGroup/GuestLoginBtn").activeInHierarchy);
			Assert.Null(_play.Game.Find("GameStartGroup/StartBtn"));
		}
	}
}
