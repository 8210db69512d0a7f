using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StoreTests : IDisposable
	{
		readonly Play _play = new Play();

		public void Dispose() { _play.Dispose(); }

		[Fact]
		public void ScratchDump()
		{
			_play.SignInAsGuest();
			var sb = new StringBuilder();
			foreach (string c in File.ReadAllLines("/tmp/store-cmds.txt"))
			{
				sb.AppendLine("> " + c);
				if (c == "dump")
				{
					foreach (GameObject go in GameObject.All)
						if (go.activeInHierarchy) sb.AppendLine("+ " + Host.Game.PathOf(go) + "  [" + string.Join(",", go.GetComponents<Component>().Select(x => x.GetType().Name)) + "]");
				}
				else if (c == "rows")
				{
					var il = UnityEngine.Object.FindObjectOfType<ShopUI_ItemList>();
					sb.AppendLine("level " + GameManager.Instance.PlayerData.Level);
					foreach (var r in il.UIGroup.EventList)
						sb.AppendLine(Host.Game.PathOf(r.gameObject) + " slot " + r.SlotNumber + " act " + Host.Game.PathOf(r.ActiveGroup) + " " + r.ActiveGroup.activeSelf + " lock " + r.LockGroup.activeSelf + " icon " + r.IConSpr.spriteName + " stars " + r.StartList.Count(x => x.gameObject.activeSelf) + " btn " + r.BtnLabel.text + " succ " + r.BuySucc.activeSelf);
				}
				else sb.Append(_play.Game.Execute(c));
			}
			sb.AppendLine(string.Join(",", _play.Requests()));
			File.WriteAllText("/tmp/store-out.txt", sb.ToString());
		}
	}
}
