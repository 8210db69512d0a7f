using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
	public class ScreenTests : IDisposable
	{
		readonly Play _play = new Play();
		readonly GameServer.Server _server = new GameServer.Server();
		readonly ITestOutputHelper _out;
		public ScreenTests(ITestOutputHelper o) { _out = o; _server.Start(0); }
		public void Dispose() { _play.Dispose(); _server.Stop(); }

		Host.Game Open()
		{
			if (_play.Game != null) _play.Game.Dispose();
			_play.Game = Host.Game.Start("StoryScene", _play.Dir, _server.Url);
			_play.Game.Wait(3f);
			return _play.Game;
		}
		void X(string c) { _out.WriteLine("> " + c); _out.WriteLine(_play.Game.Execute(c)); }

		void T(string at)
		{
			TutorialUI t = UnityEngine.Object.FindObjectOfType<TutorialUI>();
			_out.WriteLine(at + ": id=" + t.CurTutoID + " gm=" + GameManager.Instance.TutorialNumber + " data=" + (t.CurTurDataList == null ? "null" : Host.Game.PathOf(t.CurTurDataList.gameObject)) + " dir=" + t.UIGroup.DirPanel.gameObject.activeSelf + " col=" + t.UIGroup.ViewCollider.enabled);
		}

		[Fact]
		public void Explore()
		{
			Open();
			X("click GuestLoginBtn"); X("wait 0.5"); X("click UISubMsgBox_Group/OkBtn"); X("wait 5");
			T("signed in");
			X("click UITalk_Group/NextBtn"); X("wait 3"); T("packages");
			X("click Package1"); X("wait 1"); X("click UISubMsgBox_Group/OkBtn"); X("wait 6"); T("package chosen");
			X("click UITalk_Group/NextBtn"); X("wait 3"); X("click UITalk_Group/NextBtn"); X("wait 3"); T("events");
			X("click Slot1/ActiveGroup/Button"); X("wait 1"); X("show"); T("event chosen");
		}
	}
}
