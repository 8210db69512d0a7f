using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
public class AssetHelper
{

	public static string GetApplicationPath()
	{		
		string parentPath = Application.persistentDataPath;
		return parentPath;
	}

	public static string GetCachesPath()
	{		
		// Paths are written with forward slashes first and converted only at the end, so on
		// Windows ".../Library/Caches" becomes "...\Library\Caches".
		string path = GetApplicationPath()+"/Library/Caches";	
		return path.Replace('/',Path.DirectorySeparatorChar);
	}

	public static string GetDocumentsPath()
	{
		string path = GetApplicationPath()+"/Documents";
		return path.Replace('/',Path.DirectorySeparatorChar);
	}

	public static string ReplaceDirectorySeparator(string url)
	{
		// Only the Windows editor and player get backslashes; every other platform, including the
		// macOS editor, is normalised to forward slashes.
		if (Application.platform == RuntimePlatform.WindowsEditor ||
		    Application.platform == RuntimePlatform.WindowsPlayer) {
			return url.Replace('/', '\\');
		} else {
			return url.Replace('\\', '/');
		}
	} 

	public static string GetRuntimePlatformPathName(RuntimePlatform platform)
	{
		// Both editors resolve to the Android folder, so in-editor loads read the same bundle
		// folder as an Android build; any platform not listed falls back to "Windows".
		if (platform == RuntimePlatform.OSXEditor||platform == RuntimePlatform.WindowsEditor) {
			return "Android";				
		}else if(platform == RuntimePlatform.Android)
		{
			return "Android";
		}else if(platform == RuntimePlatform.IPhonePlayer)
		{		
			return "iPhone";		
		}else
		{
			return "Windows";
		}		
	}

	public static string GetRuntimePlatformPathName()
	{
		return GetRuntimePlatformPathName(Application.platform);
	}

	public static string GetPlatformPathName()
	{
		// Always passes Android, so the result is "Android" whatever platform is running.
		return GetRuntimePlatformPathName(RuntimePlatform.Android);
	}

	public static string GetStreamingAssetPath()
	{

		// The iOS branch returns the Raw folder with no platform subfolder, unlike the other
		// branches.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			return ("file://" + Application.dataPath + "/Raw/");
		} else if (Application.platform == RuntimePlatform.Android) {
			return "jar:file://" + Application.dataPath + "!/assets/" + GetRuntimePlatformPathName () + "/";
		} else if (Application.platform == RuntimePlatform.WindowsWebPlayer) {
			return "file://" + Path.GetFullPath (".") + "/AssetBundleData/" + GetRuntimePlatformPathName () + "/";
		} else {
			return ("file://" + Application.streamingAssetsPath + "/" + GetRuntimePlatformPathName () + "/");
		}




	}


	public static string GetAssetbundlePath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			return ("file://" + GetDocumentsPath()+"/assetbundles/" + GetRuntimePlatformPathName());
		} else if (Application.platform == RuntimePlatform.Android) {
			return ("file://" + GetDocumentsPath()+"/assetbundles/" + GetRuntimePlatformPathName());
		} else {
			return ("file://"+Application.dataPath+"/DownLoads/" + GetRuntimePlatformPathName());
		}
	}

	public static string GetStreamingDataPath(string DataName)
	{
		// 경로 	
		return GetStreamingAssetPath ()  + DataName + ".unity3D";
	}

	public static string GetAssetTargetDataPath(string targetDataname)	
	{
		return "Assets/AssetData/"+targetDataname;
	}

	public static string GetAssertBoundleTargetAsePath(string name)
	{
		// PatchURL is concatenated as-is, so it must end with a separator; the .txt name sits
		// beside the .unity3D bundle of the same name.
		return(Singleton<GameManager>.Instance.PatchURL) + name + ".txt"; 
	}

	public static string GetAssertBoundleTargetPath(string name)
	{
		return(Singleton<GameManager>.Instance.PatchURL) + name + ".unity3D"; 
	}


}
