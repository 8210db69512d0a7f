/*
 * Writes tagged debug lines to the Unity console, each prefixed with a label and the message shown
 * in bold white rich text.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace MyDebug
{
	public class DebugInfoAdmob
	{
		public static void PrintAdMob(string InString)
		{
			UnityEngine.Debug.Log("Admob <color=white><b>" + InString + "</b></color>");
		}
	}


	public class DebugManager
	{
		public static void PrintManager(string InString)
		{
			UnityEngine.Debug.Log("Manager <color=white><b>" + InString + "</b></color>");
		}
	}

	public class DebugInfo
	{
		public static void Print(int Class, string InString)
		{
			// A Class of 0 logs with the "Manager" prefix and 1 with "Admob"; any other value logs
			// nothing.
			switch (Class)
			{
			case 0:
				DebugManager.PrintManager(InString);
				break;
				
			case 1:
				DebugInfoAdmob.PrintAdMob(InString);
				break;
			}
		}
	}


}
