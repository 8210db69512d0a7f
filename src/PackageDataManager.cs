/*
 * Loads package rows from XML, either by URL under the streaming assets path or from an asset
 * bundle. Both routes hand the parsed document to the XmlDocument overload. That overload turns
 * each xml/DATA node into a PackageDataDesc, stores it by ID in the base DataManager, and records
 * it in two lookup collections. IsLoaded is set only after every row has been processed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class PackageDataManager : Data.DataManager, IAsyncLoader
{
	/// <summary>
	/// Distinct PackageName values in the order they were first seen.
	/// </summary>
	public List<string> PackageNameList = new List<string>();
	/// <summary>
	/// Maps TIME text to the distinct PackageType names seen for it; the names come from the enum's
	/// ToString, not from PackageName.
	/// </summary>
	public Dictionary<string, List<string>> TimeList = new Dictionary<string, List<string>>();
	public float LoadProgress { get; private set; }
	public bool IsLoaded { get; set; }
	public float PastProgress { get; set; }

	public override void LoadAssetBundle(string url, int Version = -1)
	{

	}

	/// <summary>
	/// Progress reported through the first callback is copied into LoadProgress. A null document is
	/// only logged, so IsLoaded stays false.
	/// </summary>
	public void LoadFromXml(string url, int Version = -1)
	{
		string path = AssetHelper.GetStreamingAssetPath() + "/" + url;
		Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromWww(path, Version, (float progress) =>
		{
			LoadProgress = progress;
		}, (XmlDocument xmlDocument) =>
		{
			if (xmlDocument != null)
			{
				LoadFromXml(xmlDocument);
			}
			else
			{
				MyDebug.Debug.Log("------------------------- AsssetBundle Load ---------------" + GetType());
			}
		});
	}

	/// <summary>
	/// No progress callback is passed here, so LoadProgress is not updated on this route; a null
	/// document is ignored.
	/// </summary>
	public void LoadFromXml(AssetBundle assetBundle, string filePath)
	{
		Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromAssetBundle(assetBundle, filePath, null, (XmlDocument xmlDocument) =>
		{
			if (xmlDocument != null)
			{
				LoadFromXml(xmlDocument);
			}
		});
	}

	public void LoadFromXml(XmlDocument xmlDocument)
	{
		XmlNodeList nodes = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");
		foreach (XmlNode node in nodes)
		{
			PackageDataDesc dataDesc = new PackageDataDesc();
			dataDesc.LaodFromXmlNode(node);
			AddPackageList(dataDesc.PackageName);
			AddTimePackageList(dataDesc.TIME, dataDesc.PackageType.ToString());
			AddData(dataDesc.ID, dataDesc);
		}
		IsLoaded = true;
	}

	/// <summary>
	/// Creates the list on the first occurrence of a time and skips names already in it. For
	/// example, rows with TIME "A" and types X, X, Y give TimeList["A"] = [X, Y].
	/// </summary>
	public void AddTimePackageList(string Time, string PackageName)
	{
		List<string> lstval = null;
		if (!TimeList.TryGetValue(Time, out lstval))
		{
			lstval = new List<string>();
			TimeList.Add(Time, lstval);
		}

		if (lstval == null) return;
		var tval = lstval.Find((string temp) => { return temp.Equals(PackageName); });
		if (tval != null) return;
		lstval.Add(PackageName);
	}

	/// <summary>
	/// Returns the stored list itself, so changes made by callers affect TimeList; returns null for
	/// an unknown time.
	/// </summary>
	public List<string> GetTimePackageList(string Time)
	{
		List<string> lstval = null;
		if (TimeList.TryGetValue(Time, out lstval))
		{
			return lstval;
		}
		return null;
	}

	public PackageDataDesc GetPackageDataDesc(int ID)
	{
		return GetData<PackageDataDesc>(ID);
	}

	/// <summary>
	/// Linear scan; Find returns null when no equal name exists, and only then is the name added.
	/// </summary>
	private void AddPackageList(string PackageName)
	{
		var tval = PackageNameList.Find((string temp) => { return temp.Equals(PackageName); });
		if (tval != null) return;
		PackageNameList.Add(PackageName);
	}
}
