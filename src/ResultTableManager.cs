/*
 * Loads result rows from XML, by URL under the streaming assets path or from an asset bundle. Both
 * routes reach the XmlDocument overload, which stores each xml/DATA node as a ResultTableDesc by
 * ID and then sets IsLoaded.
 */
using UnityEngine;
using System.Xml;

public class ResultTableManager : Data.DataManager , IAsyncLoader
{
	public float LoadProgress { get; private set; }
	public bool IsLoaded { get; set; }
	public float PastProgress { get; set; }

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

	public void LoadFromXml(XmlDocument xmlDocument)
	{
		XmlNodeList nodes = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");
		foreach (XmlNode node in nodes)
		{
			ResultTableDesc dataDesc = new ResultTableDesc();
			dataDesc.LaodFromXmlNode(node);
			AddData(dataDesc.ID, dataDesc);
		}
		IsLoaded = true;
	}

	/// <summary>
	/// Looks up a stored row by the ID read from its ID element.
	/// </summary>
	public ResultTableDesc GetResultDataDesc(int ID)
	{
		return GetData<ResultTableDesc>(ID);
	}
}
