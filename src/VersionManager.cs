/*
 * Loads version rows from XML, by URL under the streaming assets path or from an asset bundle,
 * into the XmlDocument overload. That overload stores each xml/DATA node as a VersionTableDesc by
 * ID in the base DataManager and then sets IsLoaded. GetVersionDesc reads a row back by that ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using Data;


public class VersionManager : Data.DataManager, IAsyncLoader
{
	public string Language;

	public List<DayResultTableDesc> DataList = new List<DayResultTableDesc>();
	public float LoadProgress { get; private set; }
	public float PastProgress { get; set; }
	public bool IsLoaded { get; set; }
	public override void LoadAssetBundle(string url, int Version = -1)
	{

	}
	/// <summary>
	/// LoadProgress follows the loader's progress callback; a null document is only logged, leaving
	/// IsLoaded false.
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
	/// No progress callback here; a null document is ignored.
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

	/// <summary>
	/// Rows are stored only through AddData.
	/// </summary>
	public void LoadFromXml(XmlDocument xmlDocument)
	{
		XmlNodeList nodes = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");

		foreach (XmlNode node in nodes)
		{
			VersionTableDesc dataDesc = new VersionTableDesc();
			dataDesc.LoadFromXmlNode(node);
			AddData(dataDesc.ID, dataDesc);
		}
		IsLoaded = true;
	}

	public VersionTableDesc GetVersionDesc(int id)
	{
        return GetData<VersionTableDesc>(id);
	}
}
