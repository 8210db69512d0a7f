/*
 * Loads probability rows from XML, by URL under the streaming assets path or from an asset bundle,
 * into the XmlDocument overload. Rows are kept both in ProbDataList and by ID in the base
 * DataManager. SubName selects which element name is read, so it has to be set before a document
 * is processed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ProbTableManager : Data.DataManager , IAsyncLoader
{
	/// <summary>
	/// Rows in document order, appended on each load, including rows whose ID repeats.
	/// </summary>
	public List<ProbTableDesc> ProbDataList = new List<ProbTableDesc>();
	public float LoadProgress { get; private set; }
	public bool IsLoaded { get; set; }
	public float PastProgress { get; set; }
	/// <summary>
	/// Suffix of the element name to read. For example, SubName "Day" selects nodes at
	/// "xml/ProbTable_Day".
	/// </summary>
	public string SubName { get; set; }

	public override void LoadAssetBundle(string url, int Version = -1)
	{

	}

	/// <summary>
	/// LoadProgress follows the loader's progress callback; a null document is only logged and
	/// IsLoaded stays false.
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
	/// IsLoaded becomes true once the loop ends, even if no nodes matched.
	/// </summary>
	public void LoadFromXml(XmlDocument xmlDocument)
	{
		XmlNodeList nodes = Util.Xml.GetXmlNodes(xmlDocument, "xml/ProbTable_" + SubName);

		foreach (XmlNode node in nodes)
		{
			ProbTableDesc dataDesc = new ProbTableDesc();
			dataDesc.LaodFromXmlNode(node);
			ProbDataList.Add(dataDesc);
			AddData(dataDesc.ID, dataDesc);
		}
		IsLoaded = true;
	}

	public ProbTableDesc GetProbDataDesc(int ID)
	{
		return GetData<ProbTableDesc>(ID);
	}
}
