using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Game.Tests
{
	// Drives the game the way the host does: a fresh data folder, the host's scene builders, the server stand-in.
	public sealed class Play : IDisposable
	{
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		public Host.Game Game;

		public Play() { Directory.CreateDirectory(Dir); }

		// The engine and the server stand-in find the repository (Assets, tables) from the working folder,
		// which is the build output's when the build goes elsewhere (--artifacts-path).
		static Play() { Environment.CurrentDirectory = RepoRoot(); }

		static string RepoRoot([CallerFilePath] string file = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));
		}

		public Host.Game Start(string scene = "StoryScene", float seconds = 3f)
		{
			Game = Host.Game.Start(scene, Dir);
			Game.Wait(seconds);
			return Game;
		}

		/// <summary>StoryScene, then the guest button and its confirm box: a new player reaches the first group.</summary>
		public Host.Game SignInAsGuest()
		{
			Start();
			Game.Click("GuestLoginBtn");
			Game.Wait(0.5f);
			Game.Click("UISubMsgBox_Group/OkBtn");
			Game.Wait(5f);
			return Game;
		}

		public List<string> Requests()
		{
			return Game.Server.Requests.Select(r => r.Name).ToList();
		}

		public GameServer.Player ServerPlayer()
		{
			return Game.Server.Players.Values.Single();
		}

		public void Dispose()
		{
			if (Game != null) Game.Dispose();
			Player.Reset();
			try { Directory.Delete(Dir, true); } catch (IOException) { }
		}
	}
}
