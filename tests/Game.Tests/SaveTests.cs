/*
 * Checks that the player's state survives the save layer. Each test writes through GameManager's
 * static save calls, then calls Player.Reset so the next Singleton<GameManager>.Instance is a
 * different object, and reads back from the same temporary persistentDataPath. The constructor
 * gives each test its own folder. The assembly attribute stops tests running in parallel, because
 * PlayerPrefs, Application.persistentDataPath and the singletons are shared by the whole process.
 * JsonBase64Data and Aes_PlugIn are also checked on their own for how they encode and refuse text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// The player's saves: GameManager's JSON player record and its binary list saves, through PlayerPrefs on disk.
	public class SaveTests : IDisposable
	{
		/// <summary>
		/// Each test instance gets a new folder. The "N" format writes the GUID as 32 hex digits
		/// with no dashes.
		/// </summary>
		readonly string _dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		public SaveTests()
		{
			Directory.CreateDirectory(_dir);
			// Player.Reset runs at construction and again at disposal, so no singleton or saved
			// value from one test reaches the next.
			Player.Reset();
			Application.persistentDataPath = _dir;
		}

		public void Dispose()
		{
			Player.Reset();
			// The recursive delete also removes every save file the test wrote into the folder.
			Directory.Delete(_dir, true);
		}

		[Fact]
		public void PlayerSaveComesBackAfterARestart()
		{
			GameManager gm = Singleton<GameManager>.Instance;
			var info = new RS_ClientUser_Info();
			info.Level = 3; info.Rank = 2; info.HP_Value = 70; info.StressValue = 20; info.ExpPersent = 45;
			info.LiveDay = 5; info.BestLiveDay = 8; info.QuestLiveCount = 1; info.QuestDeadCount = 2;
			info.QuestStarCount = 3; info.QuestEventCount = 4; info.QuestRewardCount = 6; info.RewardValue = 9;
			gm.GameMoney = 12345;
			gm.TutorialNumber = 4;
			// GameMoney and TutorialNumber are set on the instance first. InitPlayerDataSave then
			// takes the record, and GameSaveData writes all of it.
			GameManager.InitPlayerDataSave(info);
			GameManager.GameSaveData();

			// The reset stands in for a restart. NotSame proves that fresh is another object, so
			// its values can only come from disk.
			Player.Reset();
			GameManager fresh = Singleton<GameManager>.Instance;
			Assert.NotSame(gm, fresh);
			// LoadSaveData must succeed before SetPlayerData copies the loaded record into
			// PlayerData.
			Assert.True(fresh.LoadSaveData());
			GameManager.SetPlayerData();

			RS_ClientUser_Info back = fresh.PlayerData;
			// The expected values carry the field types. Level, Rank, LiveDay and BestLiveDay are
			// written as uint, the rest as int, because a boxed uint 3 does not equal a boxed int
			// 3.
			Assert.Equal(new object[] { 3u, 2u, 70, 20, 45, 5u, 8u, 1, 2, 3, 4, 6, 9 },
				new object[] { back.Level, back.Rank, back.HP_Value, back.StressValue, back.ExpPersent, back.LiveDay, back.BestLiveDay,
					back.QuestLiveCount, back.QuestDeadCount, back.QuestStarCount, back.QuestEventCount, back.QuestRewardCount, back.RewardValue });
			Assert.Equal(12345, fresh.GameMoney);
			Assert.Equal(4, fresh.TutorialNumber);
			// AddCharEffectValue was never set before saving, and it comes back as -1.
			Assert.Equal(-1, back.AddCharEffectValue);
		}

		[Fact]
		public void QuestListSaveComesBackAfterARestart()
		{
			var quests = new List<ClientQuestData>();
			var first = new ClientQuestData(); first.QuestData = 1; first.Value = 0;
			var second = new ClientQuestData(); second.QuestData = 4; second.Value = 1;
			quests.Add(first); quests.Add(second);
			// Both sides give the instance an empty PlayerData before they touch the buffer save.
			Singleton<GameManager>.Instance.PlayerData = new RS_ClientUser_Info();
			GameManager.GameBufferDataSave("QUESTINFO", quests);

			Player.Reset();
			Singleton<GameManager>.Instance.PlayerData = new RS_ClientUser_Info();
			List<ClientQuestData> back = null;
			// The list starts null and is filled through ref, so a non-null result can only come
			// from the saved QUESTINFO.
			GameManager.GamePlayerData("QUESTINFO", ref back);

			// Each quest becomes "id:value", so one comparison checks the order and both fields.
			Assert.Equal(new[] { "1:0", "4:1" }, back.ConvertAll(q => q.QuestData + ":" + q.Value));
		}

		[Fact]
		public void JsonBase64DataKeepsJsonAndRefusesOtherText()
		{
			var data = new JsonBase64Data();
			// The Korean name checks that non-ASCII text survives both the JSON parse and the byte
			// round trip into copy.
			data.FromString("{\"NAME\":\"홍길동\",\"LV\":7}");
			Assert.Equal("홍길동", data.GetValueString("NAME"));
			Assert.Equal(7, data.GetValueInt("LV"));
			var copy = new JsonBase64Data();
			copy.FromBytes(data.ToBytes());
			Assert.Equal("홍길동", copy.GetValueString("NAME"));

			// Text that is not Base64 is kept as given. Only reading a field from it throws
			// FormatException.
			data.FromString("not a save!");
			Assert.Equal("not a save!", data.SaveData);
			Assert.Throws<FormatException>(() => data.GetValueString("NAME"));

			// Saving text that is not Base64 fails and leaves the saved options as they were.
			File.WriteAllText(Path.Combine(_dir, "SaveData.txt"), copy.SaveData);
			// The file holds valid data, so Open succeeds. The failed Save below must then leave
			// that file unchanged.
			Assert.True(data.Open("SaveData.txt", true));
			data.FromString("not a save!");
			Assert.Throws<FormatException>(() => data.Save());
			Assert.Equal(copy.SaveData, File.ReadAllText(Path.Combine(_dir, "SaveData.txt")));

			// A missing file makes Open return false rather than throw.
			Assert.False(new JsonBase64Data().Open("NoSuchFile", false));
		}

		[Fact]
		public void AesEncryptsThenDecryptsBackToTheText()
		{
			Aes_PlugIn aes = Singleton<Aes_PlugIn>.Instance;
			// The plain text is itself Base64, so the string overloads can compare plain and
			// decrypted strings directly.
			string plain = Convert.ToBase64String(Encoding.UTF8.GetBytes("하루를 살아남았다"));

			string secret = aes.Ase_Encryptor(plain);

			Assert.NotEqual(plain, secret);
			Assert.Equal(plain, aes.Ase_Decryptor(secret));
			// The byte overload decrypts the raw cipher bytes back to the UTF-8 of the original
			// sentence.
			Assert.Equal("하루를 살아남았다", Encoding.UTF8.GetString(aes.Ase_Decryptor(Convert.FromBase64String(secret))));
		}
	}
}
