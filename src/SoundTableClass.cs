/*
 * Maps a theme name to a sound name. SoundTableDesc reads one row per XML node. SoundTableManager
 * loads a document by URL or from an asset bundle, stores each row keyed by its THEME text rather
 * than by ID, and answers lookups by theme.
 */
using UnityEngine;
using System.Xml;

public class SoundTableDesc
{
	public int ID { get; protected set; }
	public string THEME { get; protected set; }
	/// <summary>
	/// Holds the SOUND_NAME element's text.
	/// </summary>
	public string DOC { get; protected set; }

	public virtual  void LoadFromXmlNode( XmlNode node)
	{
		ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
		THEME = Util.Xml.GetXmlNodeValue(node, ".//THEME");
		DOC = Util.Xml.GetXmlNodeValue(node, ".//SOUND_NAME");
	}
}

public class SoundTableManager : Data.DataManager, IAsyncLoader
{
	public float LoadProgress { get; private set; }
	public float PastProgress { get; set; }
	public bool IsLoaded { get; set; }

	public override void LoadAssetBundle(string url , int Version = -1)
	{
	}

	/// <summary>
	/// LoadProgress follows the loader's progress callback; a null document is only logged, leaving
	/// IsLoaded false.
	/// </summary>
	public void LoadFromXml(string url, int Version = -1)
	{
		string path = AssetHelper.GetStreamingAssetPath() + "/" + url;
		Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromWww( path, Version, (float progress) =>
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

	public void LoadFromXml(AssetBundle assetBundle, string filePath)
	{
		Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromAssetBundle( assetBundle, filePath, null, (XmlDocument xmlDocument) =>
		{
			if (xmlDocument != null)
			{
				LoadFromXml(xmlDocument);
			}
		});
	}

	/// <summary>
	/// Rows are keyed by THEME text, so callers look them up with the theme string.
	/// </summary>
	public void LoadFromXml(XmlDocument xmlDocument)
	{
		XmlNodeList nodes = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");
		foreach (XmlNode node in nodes)
		{
			SoundTableDesc dataDesc = new SoundTableDesc();
			dataDesc.LoadFromXmlNode(node);
			AddData(dataDesc.THEME, dataDesc);
		}
		IsLoaded = true;
	}

	/// <summary>
	/// Returns null when the theme lookup gives null; otherwise it looks the row up a second time
	/// and returns its sound name.
	/// </summary>
	public string GetSoundName(string Theme)
	{
		if (GetData<SoundTableDesc>(Theme) == null) return null;
		return GetData<SoundTableDesc>(Theme).DOC;
	}
}
