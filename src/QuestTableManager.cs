/*
 * Loads quest rows from XML, by URL or from an asset bundle, into the XmlDocument overload. That
 * overload stores each xml/DATA node as a QuestDataDesc by ID in the base DataManager and then
 * sets IsLoaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/*
 * QuestTable을 얻어오기 위한 매니저
 */ 

public class QuestTableManager : Data.DataManager , IAsyncLoader
{
	public Dictionary<string, List<int>> TimeList = new Dictionary<string, List<int>>();
	public float LoadProgress { get; private set; }
	public bool IsLoaded { get; set; }
	public float PastProgress { get; set; }

	public override void LoadAssetBundle(string url, int Version = -1)
	{
	}

	public void LoadFromXml(string url, int Version = -1)
	{
		string path = "file://" + Application.dataPath + "/" + url;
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
	/// No progress callback here, so LoadProgress is not updated on this route; a null document is
	/// ignored.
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
	/// IsLoaded becomes true after the loop, even when no DATA nodes matched.
	/// </summary>
	public void LoadFromXml(XmlDocument xmlDocument)
	{
		XmlNodeList nodes = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");

		foreach (XmlNode node in nodes)
		{
			QuestDataDesc dataDesc = new QuestDataDesc();
			dataDesc.LaodFromXmlNode(node);
			AddData(dataDesc.ID, dataDesc);
		}
		IsLoaded = true;
	}

	public QuestDataDesc GetQuestDesc(int ID)
	{
		return GetData<QuestDataDesc>(ID);
	}
}
