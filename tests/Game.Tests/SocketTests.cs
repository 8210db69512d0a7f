using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The socket protocol: the game's message classes over MDPacket frames, NetworkSession over AsyncTCPSocket.
	public class SocketTests : IDisposable
	{
		readonly List<string> _log = new List<string>();
		GameServer.Server _server;

		readonly string _dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		public SocketTests()
		{
			Player.Reset();
			Player.Log += OnLog;
			// The repository's Assets folder, also when the tests run from an artifacts folder outside it.
			Application.dataPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(SourcePath()), "../../Assets"));
		}

		public void Dispose()
		{
			Player.Log -= OnLog;
			if (_server != null) _server.Stop();
			Player.Reset();
			if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
		}

		static string SourcePath([CallerFilePath] string path = "") { return path; }

		void OnLog(LogType type, string text) { lock (_log) _log.Add(text); }

		// Sends the message through Sync into a send packet and returns the frame's bytes.
		static byte[] Write(XProtocol message)
		{
			MDPacket packet = new MDPacket();
			message.ProcessPacket(packet);
			return packet.GetBuffer()[..packet.Size];
		}

		// Reads a frame into a message of the class its id names.
		static T Read<T>(byte[] frame, Action<T> prepare = null) where T : XProtocol
		{
			T message = (T)NetworkSession.CreateMessage(BitConverter.ToInt16(frame, 2));
			if (prepare != null) prepare(message);
			message.ProcessPacket(new MDPacket(frame, 0, frame.Length));
			return message;
		}

		// Real time passes for the socket threads; simulated frames run between the polls.
		static void WaitFor(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done())
			{
				Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
				Thread.Sleep(5);
				Player.Step(Player.FrameTime);
			}
		}

		[Fact]
		public void MessagesComeBackFromTheirFrames()
		{
			var ok = new rs_login_ok { coin = 7, rechargetime = -3, remainsec = 65000, gem = 12, gamemoney = 5000, items = new List<int> { 501, 502 }, flags = 0x80000001u };
			ok.abilityLevel[2] = 9;
			byte[] frame = Write(ok);
			Assert.Equal(frame.Length, BitConverter.ToUInt16(frame, 0));
			Assert.Equal(PROTOCOL.RS_LOGIN_OK, BitConverter.ToInt16(frame, 2));
			rs_login_ok okBack = Read<rs_login_ok>(frame);
			Assert.Equal(new object[] { (ushort)7, -3, (ushort)65000, 12, 5000, 0x80000001u }, new object[] { okBack.coin, okBack.rechargetime, okBack.remainsec, okBack.gem, okBack.gamemoney, okBack.flags });
			Assert.Equal(new[] { 501, 502 }, okBack.items);
			Assert.Equal(new byte[] { 0, 0, 9 }, okBack.abilityLevel);

			var login = new rq_login { userkey = 142, NickName = "홍길동", passcode = new sbyte[32], key = new ushort[] { 1, 65535 } };
			login.passcode[31] = 31;
			frame = Write(login);
			Assert.Equal("홍길동", login.NickName);
			Assert.Equal(4 + 8 + 2 + 9 + 1 + 32 + 4, BitConverter.ToUInt16(frame, 0));
			Assert.Equal(PROTOCOL.RQ_LOGIN, BitConverter.ToInt16(frame, 2));
			rq_login loginBack = Read<rq_login>(frame, m => { m.passcode = new sbyte[32]; m.key = new ushort[2]; });
			Assert.Equal(142, loginBack.userkey);
			Assert.Equal("홍길동", loginBack.NickName);
			Assert.Equal(login.passcode, loginBack.passcode);
			Assert.Equal(login.key, loginBack.key);

			var package = new PackageInfo { PackageID = 4, Cost = 300, Level = 2, ActiveValue = 1, Item_Check1 = 501, Item_Check2 = 0 };
			frame = Write(new rs_package_refresh { GroupID = 3, PackageList = new List<PackageInfo> { package, new PackageInfo { PackageID = 5 } } });
			Assert.Equal(4 + 4 + 2 + 2 * 21, frame.Length);
			rs_package_refresh refresh = Read<rs_package_refresh>(frame);
			Assert.Equal(3, refresh.GroupID);
			Assert.Equal(new[] { package, new PackageInfo { PackageID = 5 } }, refresh.PackageList);

			frame = Write(new rs_heart_msg_list { order = 2, msgid = new List<ulong> { ulong.MaxValue }, senderid = new List<long> { -5, 6 }, messages = new List<string> { "안녕", "", "hi" } });
			rs_heart_msg_list hearts = Read<rs_heart_msg_list>(frame);
			Assert.Equal(2, hearts.order);
			Assert.Equal(new[] { ulong.MaxValue }, hearts.msgid);
			Assert.Equal(new long[] { -5, 6 }, hearts.senderid);
			Assert.Equal(new[] { "안녕", "", "hi" }, hearts.messages);
		}

		[Fact]
		public void SessionSendsAFrameAndHandsTheAnswerToItsHandlerDuringAFrame()
		{
			_server = new GameServer.Server();
			_server.Start();
			NetworkSession session = Singleton<NetworkSession>.Instance;
			session.Initialize(false);
			session.Connect("127.0.0.1", _server.SocketPort);

			XProtocol answer = null;
			int answerThread = 0;
			session.PacketHandler.AddFunction(PROTOCOL.RS_LOGIN_OK, m => { answer = m; answerThread = Environment.CurrentManagedThreadId; });
			rq_login login = null;
			MDPacket packet = null;
			WaitFor(() => session.OnRQ_PacketCreate(out login, out packet));
			login.NickName = "AB";
			login.userkey = 65 + 1 + 66 + 10;
			login.passcode = new sbyte[32];
			login.key = new ushort[2];
			session.OnRQ_PacketSend(login, packet);

			WaitFor(() => answer != null);
			Assert.IsType<rs_login_ok>(answer);
			Assert.Equal(Environment.CurrentManagedThreadId, answerThread);
			Assert.Equal("AB", Assert.IsType<rq_login>(Assert.Single(_server.SocketMessages)).NickName);
		}

		[Fact]
		public void RefusedConnectionIsReportedNotACrash()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			NetworkSession session = Singleton<NetworkSession>.Instance;
			session.Initialize(false);
			session.Connect("127.0.0.1", port);
			WaitFor(() => { lock (_log) return _log.Exists(l => l.Contains("refused")); });
			Player.Run(0.5f);
			rq_login login;
			MDPacket packet;
			Assert.False(session.OnRQ_PacketCreate(out login, out packet));
		}

		[Fact]
		public void APeerClosingWithPartOfAPacketSentIsADisconnect()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			NetworkSession session = Singleton<NetworkSession>.Instance;
			session.Initialize(false);
			session.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			using (TcpClient peer = listener.AcceptTcpClient())
				peer.GetStream().Write(new byte[] { 10, 0, 1 });   // the first 3 bytes of a 10-byte frame, then the close
			listener.Stop();
			WaitFor(() => { lock (_log) return _log.Contains("Disconnected"); });
		}

		[Fact]
		public void InGameSceneSendsTheTypedLoginAndWalksItsGroups()
		{
			using (Host.Game game = Host.Game.Start("InGameScene", _dir))
			{
				NetworkSession session = Singleton<NetworkSession>.Instance;
				WaitFor(() => GameManager.Instance._initialize && session.OnRQ_PacketCreate(out rq_login _, out MDPacket _));
				InGameScene scene = UnityEngine.Object.FindObjectOfType<InGameScene>();

				// An empty nickname sends nothing: the one frame the server gets is the next login's.
				game.Type("ID_Input", "");
				game.Click("StartBtn");
				game.Type("ID_Input", "AB");
				game.Click("StartBtn");
				WaitFor(() => game.Server.SocketMessages.Count > 0);
				rq_login login = Assert.IsType<rq_login>(Assert.Single(game.Server.SocketMessages));
				Assert.Equal(65 + 1 + 66 + 10, login.userkey);
				Assert.Equal("AB", login.NickName);
				Assert.Equal(Enumerable.Range(0, 32).Select(i => (sbyte)i), login.passcode);
				Assert.Equal(scene.TeaKey, login.key);
				Assert.Contains("NickName Input!!", game.LogLines.Select(l => l.Substring(l.IndexOf(' ') + 1)));
				// Eleven bytes: 10^10 wraps at the uint range like the sum.
				game.Type("ID_Input", "ABCDEFGHIJK");
				game.Click("StartBtn");
				WaitFor(() => game.Server.SocketMessages.Count > 1);
				Assert.Equal((770 + 11111111111L) % 4294967296L, ((rq_login)game.Server.SocketMessages[1]).userkey);

				// The walk from the intro: DirectionEndEvent, StartPackageEvent and OnChangeSceneDirectionEndEvent have no
				// caller (a package slot's click goes out as OnDirSelectSlotEvent, which this scene does not take), so the
				// test starts each; the rest runs through the scene's own events and tweens. A new player stands in for
				// the signed-in one (nothing in this scene fills PlayerData).
				scene.DirectionEndEvent();
				Assert.Equal(SharedData.STATE_QUILT.STATE_HOME_AM, GameManager.Instance.CurGameState);
				Assert.Equal("이불 밖으로 나갈거니?", game.Label("TopCommentLabel"));
				GameManager.Instance.PlayerData = new RS_ClientUser_Info();
				EventManager events = Singleton<EventManager>.Instance;
				scene.InGameUIGroups.StartPackageEvent(1);
				Assert.Equal(new[] { "101:80", "1:20" }, events.ProbDataManager.Select(p => p.Desc.EventID + ":" + p.CalcProb));

				// The draw at the scene change over ProbTable_BUS hits the ending (first pick 86 > 80): the first group's
				// packages are listed.
				UnityEngine.Random.InitState(6);
				scene.OnChangeSceneDirectionEndEvent();
				game.Wait(2.1f);
				Assert.Empty(events.ProbDataManager);
				Assert.Equal(SharedData.STATE_QUILT.STATE_MOVE_AM, GameManager.Instance.CurGameState);
				Assert.Equal("뭘 타고 갈까?", game.Label("TopCommentLabel"));
				Assert.Equal(new[] { "버스 타기", "지하철 타기", "자가용 운전", "여행 떠나기" }, scene.InGameUIGroups.UIEvent_Group.UIGroup.EventList.Where(c => c.gameObject.activeSelf).Select(c => c.Title.text));

				// The second package's draw over ProbTable_SUB hits event 102 (first pick 72 of 100, weights 80 and 20 as
				// in the table, not added to the first package's): the target walks in, the event's text and its two
				// answers show.
				scene.InGameUIGroups.StartPackageEvent(2);
				Assert.Equal("TotalProb : 100", game.LogLines.Select(l => l.Substring(l.IndexOf(' ') + 1)).Last(l => l.StartsWith("TotalProb")));
				UnityEngine.Random.InitState(0);
				scene.OnChangeSceneDirectionEndEvent();
				game.Wait(3.2f);
				Assert.Equal(new Vector3(-1.583f, -0.198f, -0.15f), scene.ChangeSceneTargetObj.transform.localPosition);
				Assert.Equal(102, scene.InGameUIGroups.CurEventID);
				Assert.Equal(scene.EndValue.transform.localPosition, scene.TargetSpr.transform.localPosition);
				Assert.Equal("환승역이 사람으로 가득하다.", game.Label("TopCommentLabel"));
				Assert.Equal(2, scene.InGameUIGroups.UIEvent_Group.UIGroup.EventList.Count(c => c.gameObject.activeSelf));
			}
		}

		[Fact]
		public void ADirectionStartedAgainFinishesOnlyOnce()
		{
			using (Host.Game game = Host.Game.Start("InGameScene", _dir))
			{
				WaitFor(() => GameManager.Instance._initialize);
				InGameScene scene = UnityEngine.Object.FindObjectOfType<InGameScene>();
				int first = 0, second = 0;
				scene.DirectionStart(scene.ChangeSceneTargetObj, scene.NextSceneValue.transform, new EventDelegate(() => first++));
				game.Wait(29f / 30f);   // one frame before the first tween ends
				scene.DirectionStart(scene.ChangeSceneTargetObj, scene.NextSceneValue.transform, new EventDelegate(() => second++));
				game.Wait(1.1f);
				Assert.Equal(new[] { 0, 1 }, new[] { first, second });
			}
		}

		[Fact]
		public void EachPackageDrawsOverItsOwnTablesTotal()
		{
			using (Host.Game game = Host.Game.Start("InGameScene", _dir))
			{
				WaitFor(() => GameManager.Instance._initialize && GameManager.Instance.ProbTableList.Count > 0);
				GameManager.Instance.PlayerData = new RS_ClientUser_Info();
				Singleton<EventManager>.Instance.InitPackageEventList("BUS");
				Singleton<EventManager>.Instance.InitPackageEventList("SUB");
				Assert.Equal(new[] { "TotalProb : 100", "TotalProb : 100" }, game.LogLines.Select(l => l.Substring(l.IndexOf(' ') + 1)).Where(l => l.StartsWith("TotalProb")));

				// Weighing SUB again starts its total afresh: the first pick (72 of 100) hits event 102, where a total of
				// 200 would pick past it to the ending and empty the list.
				Singleton<EventManager>.Instance.ReCalcProbData();
				UnityEngine.Random.InitState(0);
				Assert.True(Singleton<EventManager>.Instance.PullEventData());
				Assert.NotEmpty(Singleton<EventManager>.Instance.ProbDataManager);
			}
		}
	}
}
