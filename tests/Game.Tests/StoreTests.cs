/*
 * Exercises buying through the store UI against a GameServer.Server the test owns, so the server's
 * player can be edited between starts. SignIn makes a new guest; given a setter, it also changes
 * the server's player and restarts so the client reads those fields. The helpers open a store tab,
 * pick a row to open the buy box, and confirm. Checks compare the client's PlayerData and money
 * with the server's player and its recorded requests, and read saved lists back through
 * GamePlayerData. Dispose clears the test billing flag before stopping the game and the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The store, the theme level-up and the quests, through the bottom bar, the store pages and the boxes.
	public class StoreTests : IDisposable
	{
		readonly Play _play = new Play();
		// Kept across the game's restarts, so a test can change the server's player and sign in again.
		readonly GameServer.Server _server = new GameServer.Server();

		/// <summary>
		/// The server starts once per test, before any game.
		/// </summary>
		public StoreTests() { _server.Start(0); }

		public void Dispose()
		{
			// The paid flag is set through a static call, so it is cleared here even when a test
			// fails before turning it off.
			Toast.IAP.InAppPurchase.SetTestPaid(false);
			_play.Dispose();
			_server.Stop();
		}

		Host.Game Game { get { return _play.Game; } }
		/// <summary>
		/// Single fails unless the server holds exactly one player, so each test relies on its one
		/// guest.
		/// </summary>
		GameServer.Player Server { get { return _server.Players.Values.Single(); } }
		RS_ClientUser_Info Me { get { return GameManager.Instance.PlayerData; } }
		/// <summary>
		/// Looked up on every read, so it follows the current scene after a restart.
		/// </summary>
		ShopUI_Manager Store { get { return UnityEngine.Object.FindObjectOfType<InGameUI>().UIGroup.Shop_Groups; } }
		List<string> Requests() { return _server.Requests.Select(r => r.Name).ToList(); }

		void Open()
		{
			// Every start uses the same folder and server, so the saved id and the server's player
			// carry over.
			_play.Game = Host.Game.Start("StoryScene", _play.Dir, _server.Url);
			Game.Wait(3f);
		}

		// A new guest at the first group; with set, the server's player is changed and the game starts again
		// and signs in with the saved id, so it reads those fields.
		void SignIn(Action<GameServer.Player> set = null)
		{
			Open();
			Game.Click("GuestLoginBtn");
			Game.Wait(0.5f);
			Game.Click("UISubMsgBox_Group/OkBtn");
			Game.Wait(5f);
			if (set == null) return;
			set(Server);
			Open();
			Assert.True(Game.Click("GameStartGroup/StartBtn"));
			Game.Wait(5f);
		}

		/// <summary>
		/// Fails with the path when the object cannot be clicked, then waits half a second for the
		/// UI.
		/// </summary>
		void Tap(string path) { Assert.True(Game.Click(path), "cannot click " + path); Game.Wait(0.5f); }

		// The item list's shown rows: "id cost stars" and " locked" when the lock group shows.
		List<string> Rows()
		{
			// A row reads like "331 300 1": id, cost label as shown, number of active stars, and "
			// locked" when its lock group shows.
			return UnityEngine.Object.FindObjectOfType<ShopUI_ItemList>().UIGroup.EventList.Where(r => r.gameObject.activeInHierarchy)
				.Select(r => r.SlotNumber + " " + r.CostLabel.text + " " + r.StartList.Count(s => s.gameObject.activeSelf) + (r.LockGroup.activeSelf ? " locked" : ""))
				.ToList();
		}

		ItemShopComp Row(int itemId)
		{
			// Single also fails the test when the id is not among the shown rows.
			return UnityEngine.Object.FindObjectOfType<ShopUI_ItemList>().UIGroup.EventList.Single(r => r.gameObject.activeInHierarchy && r.SlotNumber == itemId);
		}

		// Picks an item in the list: the buy box opens.
		void Pick(int itemId) { Tap(Host.Game.PathOf(Row(itemId).Button.gameObject)); }

		/// <summary>
		/// Returns whether OkBtn could be clicked, so a disabled button reads as false.
		/// </summary>
		bool Confirm() { bool ok = Game.Click("UISubMsgBox_Group/OkBtn"); Game.Wait(0.5f); return ok; }

		// The client keeps its theme levels in its save: sets one there.
		void SaveThemeLevel(int packageId, int level)
		{
			// Edits the saved THEMAINFO list directly. Single fails if the package is absent.
			List<ClientThemaData> themes = Saved<ClientThemaData>("THEMAINFO");
			themes.Single(t => t.PackageID == packageId).Level = level;
			GameManager.GameBufferDataSave("THEMAINFO", themes);
		}

		void OpenThemeItems() { Tap("SHOP"); Tap("Main_List/ThemaBtn"); Tap("Sub_List/Sub1Btn"); }

		void OpenCharacterItems() { Tap("SHOP"); Tap("Main_List/HealBtn"); Tap("CharSubList/MorningBtn"); }

		List<T> Saved<T>(string key)
		{
			// The list starts null and is returned as GamePlayerData leaves it.
			List<T> list = null;
			GameManager.GamePlayerData(key, ref list);
			return list;
		}

		[Fact]
		public void EachStoreTabListsItsItemsWithPriceStarsAndLocks()
		{
			// Level 10 before the tabs are read. The rank exams 312 and 313 still show locked.
			SignIn(p => p.Level = 10);
			OpenThemeItems();
			Assert.Equal("아침 아이템", Game.Label("Item_List/TitleLabel"));
			Assert.Equal(new[] { "331 300 1", "332 600 2", "333 300 1", "334 600 2" }, Rows());
			Assert.Equal("bus_obj_1", Row(331).IConSpr.spriteName);
			Tap("Item_List/UIToggleGroup/TOGGLE_2");
			Assert.Equal(new[] { "341 400 1", "342 700 2" }, Rows());
			Tap("Item_List/UIToggleGroup/TOGGLE_3");
			// Costs show thousands separators, as in "1,500".
			Assert.Equal(new[] { "351 500 1", "352 300 1", "353 1,500 3" }, Rows());

			Tap("Item_List/UIToggleGroup/Back");
			OpenCharacterItems();
			Assert.Equal(new[] { "301 100 0", "302 250 0", "303 100 0", "304 250 0" }, Rows());
			Tap("Item_List/UIToggleGroup/TOGGLE_2");
			Assert.Equal(new[] { "311 1,000 1", "312 3,000 2 locked", "313 6,000 3 locked" }, Rows());
			Tap("Item_List/UIToggleGroup/TOGGLE_3");
			Assert.Equal(new[] { "321 500 1", "322 1,000 2" }, Rows());
			Tap("Item_List/UIToggleGroup/TOGGLE_2");
			// A locked row's icon name gets the Gray suffix.
			Assert.Equal(new[] { "item_test_1", "item_test_2Gray" }, new[] { 311, 312 }.Select(id => Row(id).IConSpr.spriteName));
		}

		[Fact]
		public void APotionIsBoughtThroughItemBuyAndItsHpStressAndMoneyApply()
		{
			// HP 50 and stress 40 are set on the server and read on the restart.
			SignIn(p => { p.HP = 50; p.Stress = 40; });
			OpenCharacterItems();
			Pick(301);
			// Picking 301 shows its effect text and its cost of 100.
			Assert.Equal("[000000]체력을 30 회복합니다.", Game.Label("UISubMsgBox_Group/MsgLabel"));
			Assert.Equal("100", Game.Label("UISubMsgBox_Group/CostValue"));
			Assert.True(Confirm());
			Pick(303);
			Assert.True(Confirm());

			Assert.Equal(new[] { "301", "303" }, _server.Requests.Where(r => r.Name == "ITEM_BUY").Select(r => r.Fields["ITEM_ID"]));
			// 301 adds 30 HP and 303 removes 30 stress: HP 50 to 80, stress 40 to 10, and money
			// 5000 less 100 and 100 is 4800, the same on client and server.
			Assert.Equal(new object[] { 80, 10, 4800L }, new object[] { Me.HP_Value, Me.StressValue, GameManager.Instance.GameMoney });
			Assert.Equal(new[] { 80, 10, 4800 }, new[] { Server.HP, Server.Stress, Server.Money });
			Assert.Equal("80 / 100 ", Game.Label("UIUserState_Group/HPLabel"));
			// Potions apply at once and leave nothing in the item list.
			Assert.Empty(Me.UserItemList);
		}

		[Fact]
		public void AnObjectIsBoughtThenPlacedAndRemovedAndTheseAreSaved()
		{
			SignIn();
			OpenThemeItems();
			Pick(331);
			Assert.True(Confirm());
			Assert.Contains(Me.UserItemList, i => (int)i.ItemData == 331);
			// 331 costs 300, so money goes from 5000 to 4700.
			Assert.Equal(new object[] { 4700L, 4700 }, new object[] { GameManager.Instance.GameMoney, Server.Money });
			// Once owned, the row's button label changes from the empty unbought state to the
			// place label.
			Assert.Equal("배치하기", Row(331).BtnLabel.text);

			Pick(331);
			// Picking an owned object asks to place it instead of buying it again.
			Assert.Equal("[000000]버스에 튼튼한 손잡이를 답니다. 아이템을\n 배치 하시겠습니까?", Game.Label("UISubMsgBox_Group/MsgLabel"));
			Assert.True(Confirm());
			Assert.Equal("배치중", Row(331).BtnLabel.text);
			// Placing saves the id in ACTIVEINFO. Picking once more removes it, and only the first
			// pick sent ITEM_BUY.
			Assert.Equal(new[] { 331 }, Saved<ClientActiveItemData>("ACTIVEINFO").Select(a => a.ItemID));

			Pick(331);
			Assert.True(Confirm());
			Assert.Empty(Saved<ClientActiveItemData>("ACTIVEINFO"));
			Assert.Equal("배치하기", Row(331).BtnLabel.text);
			Assert.Equal(1, Requests().Count(n => n == "ITEM_BUY"));
		}

		[Fact]
		public void AnEmoticonIsBoughtThenWornAndSaved()
		{
			SignIn();
			OpenCharacterItems();
			Tap("Item_List/UIToggleGroup/TOGGLE_3");
			Pick(321);
			Assert.True(Confirm());
			Pick(321);
			Assert.True(Confirm());

			// The worn emoticon is kept in PlayerData, saved as ADD_EFFECT, and shown as a spawned
			// effect object.
			Assert.Equal(321, Me.AddCharEffectValue);
			Assert.Equal(321, GameManager.Instance.SavePlayerData.GetValueInt("ADD_EFFECT"));
			Assert.Equal("[EFFECT_HEART](Clone)", GameManager.Instance.CharEffectObj.name);
			Assert.Equal("배치중", Row(321).BtnLabel.text);
			// 321 costs 500, so money goes from 5000 to 4500.
			Assert.Equal(new object[] { 4500L, 4500 }, new object[] { GameManager.Instance.GameMoney, Server.Money });
		}

		// The theme item is in no store tab (ItemDataManager leaves THEME rows out), so its buy box is opened
		// the way a tab's row would open it.
		[Fact]
		public void TheThemeItemUnlocksItsPackage()
		{
			SignIn(p => p.Level = 3);
			// The fourth package, at index 3, starts inactive.
			Assert.Equal(0, GameManager.Instance.PlayerPackageList.PackageList[3].ActiveValue);
			Store.OnSelectItemEvent(501);
			Game.Wait(0.5f);
			Assert.True(Confirm());

			Assert.Contains(Me.UserItemList, i => (int)i.ItemData == 501);
			// Buying 501 activates package 4. The server's money drops from 5000 to 3000, so the
			// item costs 2000.
			Assert.Equal(new uint[] { 1, 2, 3, 4 }, GameManager.Instance.PlayerPackageList.PackageList.Select(x => x.PackageID));
			Assert.Equal(1, GameManager.Instance.PlayerPackageList.PackageList[3].ActiveValue);
			Assert.Equal(3000, Server.Money);
			Assert.Equal("[000000]여행 테마아이템을 \n구매하였습니다.", Game.Label("UISubMsgBox_Group/MsgLabel"));
		}

		// No store tab lists the INAPP rows (the gold tab goes to the offer wall), so the buy box of one is
		// opened the way a tab's row would open it.
		[Fact]
		public void InAppGoldAsksTheBillingStandInAndTheGoldTabTheOfferWallAndNothingIsCredited()
		{
			SignIn();
			// Opens the buy box for 401 directly. With the test billing unpaid, confirming sends
			// no INAPP_CHECKER.
			Store.OnSelectItemEvent(401);
			Game.Wait(0.5f);
			Assert.Equal("[000000]골드 10000 을\n1100원에 구매하시겠습니까?", Game.Label("UISubMsgBox_Group/MsgLabel"));
			Assert.True(Confirm());
			Assert.DoesNotContain("INAPP_CHECKER", Requests());

			Toast.IAP.InAppPurchase.SetTestPaid(true);
			Store.OnSelectItemEvent(401);
			Game.Wait(0.5f);
			Assert.True(Confirm());
			// With payment faked, INAPP_CHECKER carries the item id and a sequence of 1, and no
			// delay spinner is left afterwards.
			GameServer.RequestRecord check = _server.Requests.Single(r => r.Name == "INAPP_CHECKER");
			Assert.Equal(new[] { "401", "1" }, new[] { check.Fields["ITEM_ID"], check.Fields["ITEM_SEQ"] });
			Assert.False(Game.Find("InGameUIGroups/NetWorkDelayObj") != null);
			Toast.IAP.InAppPurchase.SetTestPaid(false);

			Tap("SHOP");
			// The gold tab stays on the main list and sends no FREESHOP_UPDATE. Nothing in this
			// test changes the money or the items.
			Tap("Main_List/CashBtn");
			Assert.True(Game.Find("Shop_Groups/Main_List").activeInHierarchy);
			Assert.DoesNotContain("FREESHOP_UPDATE", Requests());
			Assert.Equal(new object[] { 5000L, 5000 }, new object[] { GameManager.Instance.GameMoney, Server.Money });
			Assert.Empty(Me.UserItemList);
		}

		[Fact]
		public void ThemeLevelUpSendsThemaUpRaisesTheLevelAndSavesIt()
		{
			SignIn(p =>
			{
				p.Themes[2] = 6;   // past ThemaLevelData's first five rows
				// The client's save is changed as well, since the client shows its own saved
				// levels.
				SaveThemeLevel(2, 6);
			});
			Tap("UITalk_Group/NextBtn");
			Game.Wait(2f);
			Assert.Equal(new[] { "1", "6", "1", "1" }, Enumerable.Range(1, 4).Select(i => Game.Label("Package" + i + "/LvLabel")));
			Tap("Package2/UpGroup/UpBtn");
			// Going from level 6 to 7 costs 3,100. THEMA_UP sends the amount without the
			// separator, and 5000 less 3100 leaves 1900.
			Assert.Equal("3,100", Game.Label("UISubMsgBox_Group/CostValue"));
			Assert.True(Confirm());

			Assert.Equal("3100", _server.Requests.Single(r => r.Name == "THEMA_UP").Fields["MONEY"]);
			Assert.Equal("7", Game.Label("Package2/LvLabel"));
			Assert.Equal(7, Server.Themes[2]);
			Assert.Equal(new object[] { 1900L, 1900 }, new object[] { GameManager.Instance.GameMoney, Server.Money });
			// Packages above 4 are left out of the compared save list.
			Assert.Equal(new[] { "1:1", "2:7", "3:1", "4:1" }, Saved<ClientThemaData>("THEMAINFO").Where(t => t.PackageID <= 4).Select(t => t.PackageID + ":" + t.Level));
		}

		[Fact]
		public void AFinishedQuestPaysThroughQuestRewardAndTheNextQuestTakesItsPlace()
		{
			// With 4 lived days and 2 events the first quest is already complete, so the new-quest
			// flag and its sprite are on.
			SignIn(p => { p.QuestLiveCount = 4; p.QuestEventCount = 2; });
			Assert.True(GameManager.Instance.QuestNewValue);
			Assert.Equal(new[] { 1, 0, 0, 0, 0 }, Me.UserQuestList.Select(q => q.Value));
			Assert.True(Game.Find("UIStory_Group/QuestNewSpr").activeSelf);
			Tap("DIARY");
			Tap("Sub_List/Sub2Btn");
			ItemShopComp[] rows = UnityEngine.Object.FindObjectOfType<QuestUI>().UIGroup.EventList.Where(r => r.gameObject.activeInHierarchy).ToArray();
			// Progress is capped at the goal, so 4 lived days show as 3/3, and only the finished
			// quest's button is enabled.
			Assert.Equal(new[] { "3/3", "0/2", "0/10", "2/5" }, rows.Select(r => r.ProgressLabel.text));
			Assert.Equal(new[] { true, false, false, false }, rows.Select(r => r.Button.isEnabled));

			Tap(Host.Game.PathOf(rows[0].Button.gameObject));
			Assert.Equal("500", Game.Label("UISubMsgBox_Group/CostValue"));
			Assert.True(Confirm());

			Assert.Equal("1", _server.Requests.Single(r => r.Name == "QUEST_REWARD").Fields["QUEST_ID"]);
			// The reward of 500 gives 5500 on both sides. Quest 6 takes the first slot and shows
			// 4/10 from the same count, which is not reset.
			Assert.Equal(new object[] { 5500L, 5500 }, new object[] { GameManager.Instance.GameMoney, Server.Money });
			Assert.Equal(new[] { 6, 2, 3, 4, 5 }, Me.UserQuestList.Select(q => q.QuestData));
			Assert.Equal(new[] { "4/10", false.ToString() }, new[] { rows[0].ProgressLabel.text, rows[0].Button.isEnabled.ToString() });
			Assert.Equal(4, Me.QuestLiveCount);
			Assert.False(GameManager.Instance.QuestNewValue);
			// Every Value drops back to 0, which clears the new-quest flag and removes its sprite.
			Assert.Equal(new[] { 0, 0, 0, 0, 0 }, Me.UserQuestList.Select(q => q.Value));
			Assert.False(Game.Find("UIStory_Group/QuestNewSpr") != null);
		}

		[Fact]
		public void ARankExamRaisesTheRank()
		{
			SignIn(p => p.Level = 5);
			OpenCharacterItems();
			Tap("Item_List/UIToggleGroup/TOGGLE_2");
			Pick(311);
			Assert.True(Confirm());

			// 311 at level 5 raises the rank from 1 to 2 on both sides and costs 1000, leaving
			// 4000.
			Assert.Equal(2u, Me.Rank);
			Assert.Equal(2, Server.Rank);
			Assert.Contains(Me.UserItemList, i => (int)i.ItemData == 311);
			Assert.Equal(4000L, GameManager.Instance.GameMoney);
			Assert.Equal("[000000]승진을 축하 합니다.", Game.Label("UISubMsgBox_Group/RankUpLabel"));
		}

		// ---- the rules these rest on ----

		string Box() { return Game.Label("UISubMsgBox_Group/MsgLabel"); }

		/// <summary>
		/// Reads OkBtn's enabled state, which the buy box switches off when a rule is not met.
		/// </summary>
		bool OkEnabled() { return UnityEngine.Object.FindObjectOfType<InGameUI>().UISubMsgBox_Group.UIGroup.OkBtn.isEnabled; }

		[Fact]
		public void TheBuyBoxRefusesTooLittleMoneyTooLowALevelTheWrongRankFullHpAndZeroStress()
		{
			// 150 gold covers the 100-gold potions, so 301 and 303 are refused for full HP and
			// zero stress.
			SignIn(p => { p.Level = 10; p.Money = 150; });
			OpenCharacterItems();
			Pick(301);
			Assert.False(OkEnabled());
			Pick(303);
			Assert.False(OkEnabled());
			Tap("Item_List/UIToggleGroup/TOGGLE_2");
			Pick(313);
			Assert.Equal("[000000]대리로 승급합니다.\n[ff0000]캐릭터 Lv 15이상부터", Box());
			Assert.False(OkEnabled());
			Pick(312);
			Assert.Equal("[000000]주임으로 승급합니다.\n[ff0000]사원[000000] 직급이 필요합니다.", Box());
			Assert.False(OkEnabled());
			Pick(311);
			// 311 costs 1,000, which is 850 more than the 150 held.
			Assert.Equal("[000000]사원으로 승급합니다.\n골드 [ff0000]850 [000000]부족합니다.", Box());
			Assert.False(Confirm());

			// Every refusal happens on the client: no ITEM_BUY is sent, and the money is
			// untouched.
			Assert.DoesNotContain("ITEM_BUY", Requests());
			Assert.Equal(150L, GameManager.Instance.GameMoney);
		}

		[Fact]
		public void ARankExamNamingAnItemStaysLockedUntilThatItemAndItsRankAreReached()
		{
			// Owning 311 is not enough at rank 1, so 312 stays locked. After the second SignIn
			// raises the rank to 2, it unlocks.
			SignIn(p => { p.Level = 10; p.Items.Add(311); });
			OpenCharacterItems();
			Tap("Item_List/UIToggleGroup/TOGGLE_2");
			Assert.Equal("312 3,000 2 locked", Rows()[1]);

			SignIn(p => p.Rank = 2);
			OpenCharacterItems();
			Tap("Item_List/UIToggleGroup/TOGGLE_2");
			Assert.Equal("312 3,000 2", Rows()[1]);
		}

		// An id with no table row takes no slot, also where the slot pool has not grown that far yet.
		[Fact]
		public void AnIdWithNoTableRowTakesNoSlotInTheItemList()
		{
			SignIn();
			OpenThemeItems();
			ShopUI_ItemList list = UnityEngine.Object.FindObjectOfType<ShopUI_ItemList>();
			// 999 has no table row, so it is skipped, and 341 still gets a slot of its own.
			list.SetItemList(new List<int> { 331, 332, 333, 334, 999, 341 }, "아침 아이템");

			Assert.Equal(new[] { "331", "332", "333", "334", "341" }, Rows().Select(r => r.Split(' ')[0]));
			Assert.True(list.UIGroup.DragView.GetComponent<BoxCollider>().enabled);
		}

		[Fact]
		public void WhenTheServerRefusesABuyNothingIsSpentOrOwned()
		{
			SignIn();
			// Only the server's money drops, so the client opens the buy box still holding 5000.
			Server.Money = 100;
			OpenThemeItems();
			Pick(331);
			Assert.True(Confirm());

			// The server refuses with NEED GAME_MONEY. The client keeps 5000, owns nothing, and
			// the row stays unbought.
			Assert.Contains("NEED GAME_MONEY", _server.Requests.Last().Reply);
			Assert.Empty(Me.UserItemList);
			Assert.Equal(new object[] { 5000L, 100 }, new object[] { GameManager.Instance.GameMoney, Server.Money });
			Assert.Equal("", Row(331).BtnLabel.text);
		}

		[Fact]
		public void PlacingAnObjectTakesAwayThePlacedOnesOfItsGroupOnly()
		{
			SignIn(p => { p.Level = 2; p.Items.AddRange(new[] { 331, 333, 334 }); });
			OpenThemeItems();
			foreach (int id in new[] { 331, 333, 334 })
			{
				Pick(id);
				Assert.True(Confirm());
			}

			// 333 and 334 share a group, so placing 334 takes 333 away, while 331 in another group
			// stays placed.
			Assert.Equal(new[] { 331, 334 }, Saved<ClientActiveItemData>("ACTIVEINFO").Select(a => a.ItemID));
			Assert.Equal(new[] { "배치중", "배치하기", "배치중" }, new[] { 331, 333, 334 }.Select(id => Row(id).BtnLabel.text));
		}

		[Fact]
		public void ThemeLevelUpIsRefusedWithoutTheMoneyAndAtTheTopLevel()
		{
			SignIn(p =>
			{
				p.Money = 500;
				// Package 1 is set to 99 only in the client's save, and the client shows that
				// level.
				SaveThemeLevel(1, 99);
			});
			Tap("UITalk_Group/NextBtn");
			Game.Wait(2f);
			Assert.Equal("99", Game.Label("Package1/LvLabel"));
			Tap("Package2/UpGroup/UpBtn");
			// With 500 gold the package 2 level-up is 100 short, so OkBtn cannot be clicked.
			Assert.Equal("[000000]선택지에 정보가 표시 됩니다.\n레벨업 하시겠습니까?\n골드 [ff0000]100 [000000]부족합니다.", Box());
			Assert.False(Confirm());
			Tap("UISubMsgBox_Group/CancelBtn");
			Tap("Package1/UpGroup/UpBtn");
			// At 99 the level-up is refused with its own message and the error OK button.
			Assert.Equal("[000000]테마 레벨이 맥스입니다.", Box());
			Tap("UISubMsgBox_Group/ErrorOkBtn");

			Assert.DoesNotContain("THEMA_UP", Requests());
			Assert.Equal("99", Game.Label("Package1/LvLabel"));
		}

		[Fact]
		public void TheLastQuestOfAChainIsPaidOnce()
		{
			// Quest 6 replaces the first quest, and 10 lived days complete it.
			SignIn(p => { p.Quests[0].Id = 6; p.QuestLiveCount = 10; });
			Tap("DIARY");
			Tap("Sub_List/Sub2Btn");
			ItemShopComp row = UnityEngine.Object.FindObjectOfType<QuestUI>().UIGroup.EventList.First(r => r.SlotNumber == 6);
			Tap(Host.Game.PathOf(row.Button.gameObject));
			Assert.True(Confirm());
			// The reward pays 2000, from 5000 to 7000. The row keeps quest 6, since no quest
			// replaces it.
			Assert.Equal(new object[] { 7000L, 6 }, new object[] { GameManager.Instance.GameMoney, row.SlotNumber });
			Tap(Host.Game.PathOf(row.Button.gameObject));
			Assert.True(Confirm());

			// The second claim gets ERR from the server and pays nothing more, and the server no
			// longer lists quest 6.
			Assert.Equal(new[] { "", "ERR" }, _server.Requests.Where(r => r.Name == "QUEST_REWARD").Select(r => r.Reply.Contains("\"error\":\"ERR\"") ? "ERR" : ""));
			Assert.Equal(new object[] { 7000L, 7000 }, new object[] { GameManager.Instance.GameMoney, Server.Money });
			Assert.DoesNotContain(Server.Quests, q => q.Id == 6);
		}
	}
}
