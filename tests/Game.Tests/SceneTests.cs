using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// DirScene and EditorScene, and the classes no scene uses yet.
	public class SceneTests : IDisposable
	{
		readonly Play _play = new Play();

		public void Dispose() { _play.Dispose(); }

		static bool[] Shown<T>(IEnumerable<T> poses) where T : Component
		{
			return poses.Select(p => p.gameObject.activeSelf).ToArray();
		}

		[Fact]
		public void DirSceneLoadsTheTablesSetsUpItsUiAndShowsTheStartPoseAfterThreeSeconds()
		{
			_play.Start("DirScene", 2f);
			DirScene scene = UnityEngine.Object.FindObjectOfType<DirScene>();

			Assert.NotEmpty(GameManager.Instance.ProbTableList);
			Assert.True(scene.InGameUIGroup.UIGroup.Home_Groups.activeSelf);
			Assert.False(scene.InGameUIGroup.UIEvent_Group.gameObject.activeSelf);
			Assert.All(Shown(scene.Player.AniList), Assert.True);

			_play.Game.Wait(1.5f);
			Assert.Equal(new[] { true, false, false }, Shown(scene.Player.AniList));

			// The middle direction shows its group for a second, then hides it.
			GameObject middle = scene.InGameUIGroup.UIGroup.MiddleDirGroup;
			scene.InGameUIGroup.MiddleDirectionShow(true);
			Assert.True(middle.activeSelf);
			_play.Game.Wait(1.5f);
			Assert.False(middle.activeSelf);

			// The fade-out has turned following off; the zoom-in then moves the camera to the following position.
			GameManager.Instance.CameraFollow.FollowActive(true, 0.2f);
			_play.Game.Wait(0.5f);
			Assert.Equal(new Vector3(0f, 0.6f, -10f), GameManager.Instance.GameCamera.transform.localPosition);
		}

		[Fact]
		public void EditorScenePreviewsTheCharacterTheNpcAndTheDirectionLineByLine()
		{
			_play.Start("EditorScene", 3f);
			EditorScene scene = UnityEngine.Object.FindObjectOfType<EditorScene>();
			GameManager gm = GameManager.Instance;
			SequenceList player = scene.GameViewGroups.ViewGroup.PlayerGroup.GetComponentInChildren<SequenceList>();
			SequenceList npc = scene.GameViewGroups.ViewGroup.NpcGroup.GetComponentInChildren<SequenceList>();
			Assert.Same(npc, scene.ResourcePoolNpcList[Host.Scenes.EditorNpcNumber]);
			Assert.True(player.gameObject.activeInHierarchy && npc.gameObject.activeInHierarchy);
			// Each is loaded showing its pose 0 alone.
			bool[] firstPose = player.SequnceIDList.Select((p, i) => i == 0).ToArray();
			Assert.Equal(new[] { firstPose, firstPose }, new[] { Shown(player.SequnceIDList), Shown(npc.SequnceIDList) });
			Assert.Same(scene.GameViewGroups.ViewGroup.Dir_DataGroup.transform, scene.SceneDirManager.DirectionData.transform.parent);

			List<BalloonDataDesc> lines = gm.DirDataManager.GetDirDataDesc(Host.Scenes.EditorDirTableID).SceneList
				.Select(id => gm.BalloonManager.GetBalloonDataDesc(id)).ToList();
			Assert.Equal(2, lines.Count);
			Assert.Equal(lines[0].Comment, _play.Game.Label("UITalk_Group/TalkLabel"));

			// Each press of the next button applies the poses and emoticons of the line just read, then shows the next line.
			Assert.True(_play.Game.Click("UITalk_Group/NextBtn"));
			_play.Game.Wait(3f);
			Assert.True(npc.SequnceIDList[lines[0].Npc_AniID].gameObject.activeSelf);
			Assert.Equal(lines[1].Comment.Replace("[user]", gm.UserName), _play.Game.Label("UITalk_Group/TalkLabel"));

			Assert.True(_play.Game.Click("UITalk_Group/NextBtn"));
			_play.Game.Wait(1f);
			SequenceData pose = player.SequnceIDList[lines[1].Pc_AniID];
			Assert.True(pose.gameObject.activeSelf);
			Assert.Equal(lines[1].Pc_Emoti, pose.BoneList[(int)SharedData.BONE_TYPE.EMOTI].spriteName);
			Assert.True(npc.SequnceIDList[lines[1].Npc_AniID].gameObject.activeSelf);
			// After the last line the talk panel closes; the preview offers no choices.
			Assert.False(scene.GameUIGroups.UITalk_Group.gameObject.activeSelf);
			Assert.False(scene.GameUIGroups.UIEvent_Group.gameObject.activeSelf);
		}

		// The direction rows a DirManager's Dir_Data builds from the tables and plays: empty scene slots are left out,
		// an unknown direction gives no rows and closes the talk panel, and result rows play (pose and emoticon) only
		// once the start rows are used up.
		[Fact]
		public void DirectionRowsSkipEmptySlotsAndPlayResultsAfterTheStartRows()
		{
			_play.Start("EditorScene", 3f);
			EditorScene scene = UnityEngine.Object.FindObjectOfType<EditorScene>();
			DirManager dir = scene.SceneDirManager;
			SequenceList player = scene.GameViewGroups.ViewGroup.PlayerGroup.GetComponentInChildren<SequenceList>();
			BalloonDataDesc result = GameManager.Instance.BalloonManager.GetBalloonDataDesc(GameManager.Instance.DirDataManager.GetDirDataDesc(1011).SceneList.Single());

			dir.CurDirResultStringDataInit(1011);
			dir.TalkAniChange();
			Assert.Equal(result.Comment, dir.GetResulttString().StringValue);

			dir.CurDirStartStringDataInit(9999);
			Assert.Null(dir.GetStartString());
			scene.OnGroupStringDirEndEvent();
			Assert.False(scene.GameUIGroups.UITalk_Group.gameObject.activeSelf);

			dir.TalkAniChange();
			Assert.Null(dir.GetResulttString());
			SequenceData pose = player.SequnceIDList[result.Pc_AniID];
			Assert.True(pose.gameObject.activeSelf);
			Assert.Equal(result.Pc_Emoti, pose.BoneList[(int)SharedData.BONE_TYPE.EMOTI].spriteName);

			// With start and result rows both waiting, a change plays the first start row.
			dir.CurDirStartStringDataInit(Host.Scenes.EditorDirTableID);
			dir.CurDirResultStringDataInit(1011);
			dir.TalkAniChange();
			Assert.Equal(GameManager.Instance.BalloonManager.GetBalloonDataDesc(GameManager.Instance.DirDataManager.GetDirDataDesc(Host.Scenes.EditorDirTableID).SceneList[1]).Comment,
				dir.GetStartString().StringValue);
		}

		// A preview NPC number with no prefab still plays the direction's first line.
		[Fact]
		public void EditorSceneWithoutAnNpcPrefabStillPlaysTheDirection()
		{
			_play.Start("EditorScene", 0f);
			EditorScene scene = UnityEngine.Object.FindObjectOfType<EditorScene>();
			scene.NpcNumber = 9999;
			_play.Game.Wait(3f);
			Assert.Empty(scene.ResourcePoolNpcList);
			Assert.Equal(GameManager.Instance.BalloonManager.GetBalloonDataDesc(GameManager.Instance.DirDataManager.GetDirDataDesc(Host.Scenes.EditorDirTableID).SceneList[0]).Comment,
				_play.Game.Label("UITalk_Group/TalkLabel"));
		}

		// The preview keeps one NPC per id: a second load of an id shows the same one at its first pose, another id
		// hides it.
		[Fact]
		public void PreviewNpcsArePooledById()
		{
			_play.Start("EditorScene", 3f);
			EditorScene scene = UnityEngine.Object.FindObjectOfType<EditorScene>();
			SequenceList first = scene.ResourcePoolNpcList[Host.Scenes.EditorNpcNumber];
			first.SetSequenceAni(2);

			scene.LoadNpcData(Host.Scenes.EditorNpcNumber);
			Assert.Single(scene.ResourcePoolNpcList);
			Assert.True(first.SequnceIDList[0].gameObject.activeSelf);

			scene.LoadNpcData(Host.Scenes.EditorNpcNumber + 1);
			Assert.Equal(2, scene.ResourcePoolNpcList.Count);
			Assert.False(first.gameObject.activeSelf);
			Assert.NotSame(first, scene.ResourcePoolNpcList[Host.Scenes.EditorNpcNumber + 1]);
		}

		// The result panel (InGameUI's, which no scene fills yet) shows its badge, upright, only for a cleared stage,
		// also when it is used again after one.
		[Fact]
		public void TheResultBadgeShowsUprightOnlyAfterAClearedStage()
		{
			_play.Start();
			InGameUI ui = UnityEngine.Object.FindObjectOfType<InGameUI>();
			GameObject badge = ui.UIResult_Group.UIGroup.GoodSpr.gameObject;
			ui.DirResultUIShow(new Dir_Data.ResultData(), true);
			ui.UIResult_Group.ExitShow();
			_play.Game.Wait(1f);
			Assert.True(badge.activeSelf);
			Assert.Equal(Vector3.zero, badge.transform.localEulerAngles);

			Assert.True(_play.Game.Click("UIResult_Group/OkBtn"));
			ui.DirResultUIShow(new Dir_Data.ResultData(), false);
			ui.UIResult_Group.ExitShow();
			Assert.False(badge.activeSelf);
		}

		[Fact]
		public void PasingDataReadsTypedValuesFromAJsonText()
		{
			PasingData data = Singleton<PasingData>.Instance;
			data.Deserialize("{\"ID\":\"kim\",\"LEVEL\":12,\"RATE\":1.5,\"MONEY\":5000000000,\"GUEST\":true}");
			bool guest = false;
			Assert.True(data.GetValue("GUEST", ref guest));
			Assert.Equal(new object[] { "kim", 12, 1.5f, 5000000000L, true },
				new object[] { data.GetValueString("ID"), data.GetValueInt("LEVEL"), data.GetValueFloat("RATE"), data.GetValueLong("MONEY"), guest });
		}

		[Fact]
		public void PasingDataGivesEmptyValuesForMissingKeysTextThatIsNotJsonAndNoText()
		{
			PasingData data = Singleton<PasingData>.Instance;
			long money = 7;
			data.Deserialize("{\"ID\":\"kim\"}");
			Assert.Equal(new object[] { "", 0, 0f, 0L }, new object[] { data.GetValueString("LEVEL"), data.GetValueInt("LEVEL"), data.GetValueFloat("LEVEL"), data.GetValueLong("LEVEL") });
			Assert.True(data.GetValue("MONEY", ref money));
			Assert.Equal(7, money);
			data.Deserialize("ERR");
			Assert.Equal("", data.GetValueString("ID"));
			Assert.False(data.GetValue("ID", ref money));
			data.ParseClear();
			Assert.Equal(0, data.GetValueInt("ID"));
			Assert.False(data.GetValue("ID", ref money));
		}

		[Fact]
		public void ClientServerSplitsAFormBodyAndFindsAFieldByName()
		{
			WWWForm form = new WWWForm();
			form.AddField("PROC", "LOGIN");
			form.AddField("USER_ID", 7);
			ClientServer server = Singleton<ClientServer>.Instance;
			string[] body = server.GetData(form);
			Assert.Equal(new[] { "PROC=LOGIN", "USER_ID=7" }, body);
			Assert.Equal("7", server.GetBody("USER_ID", body));
			// The first field whose name contains the name asked for answers; none gives null.
			Assert.Equal("7", server.GetBody("ID", body));
			Assert.Null(server.GetBody("EMAIL", body));
		}

		// A bundle (a folder) with one table of the shape each loader reads, loaded through the asset loader.
		[Fact]
		public void NameMapAndTextTablesLoadTheirRowsFromABundleAndLookThemUp()
		{
			string folder = Path.Combine(_play.Dir, "Tables.unity3D");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "NameTable.xml"),
				"<xml><DATA><id>TITLE</id><kor>생존\\n일기</kor><eng>Survival</eng></DATA><DATA><id>OK</id><kor>확인</kor></DATA></xml>");
			File.WriteAllText(Path.Combine(folder, "MapTable.xml"),
				"<xml><GameMapTable><ID>3</ID><CITY>7</CITY><PORT>2</PORT><ETC_4>9</ETC_4></GameMapTable></xml>");
			File.WriteAllText(Path.Combine(folder, "TextTable.xml"),
				"<xml><text id=\"hello\"><kor>안녕</kor><eng>Hi</eng></text><text id=\"bye\"><eng>Bye</eng></text><text><kor>번호 없음</kor></text></xml>");
			Application.persistentDataPath = _play.Dir;
			Assert.NotNull(GameManager.Instance.AssetLoadManager);
			AssetBundle bundle = AssetBundle.FromFolder(folder);

			NameTableManager names = new NameTableManager();
			names.LoadFromXml(bundle, "NameTable", "KOR");
			MapTableManager maps = new MapTableManager();
			maps.LoadFromXml(bundle, "MapTable");
			TextContainer texts = new TextContainer();
			texts.LoadFromXml(bundle, "TextTable", "kor");
			Player.Run(0.2f);

			Assert.True(names.IsLoaded && maps.IsLoaded && texts.IsLoaded);
			Assert.Equal(new[] { "생존\n일기", "확인", null }, new[] { names.GetNameDesc("TITLE"), names.GetNameDesc("OK"), names.GetNameDesc("NONE") });
			MapTableDesc map = maps.GetMapDesc(3);
			Assert.Equal(new[] { 7, 2, 9, 0 }, new[] { map.City, map.Port, map.Etc_4, map.Ocean });
			Assert.Null(maps.GetMapDesc(4));
			// A text with no line in the language, or with no id, is left out.
			Assert.Equal(new[] { "안녕", null }, new[] { texts.GetText("hello"), texts.GetText("bye") });
		}

		// A text table missing from its bundle is read from the streaming folder instead; a file missing there is answered with no document.
		[Fact]
		public void ATableMissingFromItsBundleIsReadFromTheStreamingFolderAndAMissingFileIsAnsweredWithNoDocument()
		{
			string assets = Application.dataPath;
			Application.dataPath = _play.Dir;
			Application.persistentDataPath = _play.Dir;
			try
			{
				string folder = Path.Combine(_play.Dir, "StreamingAssets", "Windows");
				Directory.CreateDirectory(Path.Combine(folder, "Empty.unity3D"));
				File.WriteAllText(Path.Combine(folder, "TextTable"), "<xml><text id=\"hello\"><kor>안녕</kor></text></xml>");
				TextContainer texts = new TextContainer();
				texts.LoadFromXml(AssetBundle.FromFolder(Path.Combine(folder, "Empty.unity3D")), "TextTable", "kor");
				bool answered = false;
				GameManager.Instance.AssetLoadManager.LoadXmlFromWww(AssetHelper.GetStreamingAssetPath() + "NoTable", -1, null, doc => answered = doc == null);
				Player.Run(0.2f);

				Assert.Equal("안녕", texts.GetText("hello"));
				Assert.True(answered);
			}
			finally { Application.dataPath = assets; }
		}
	}
}
