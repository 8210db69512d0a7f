using UnityEngine;
using System.Xml;

/// <summary>
/// Text rows {ID, STRING} keyed by ID (DeadTextTable, TipTextDataTable).
/// </summary>
public class GameLocalTextDescManager : Data.DataManager, IAsyncLoader
{
	public float LoadProgress { get; private set; }
	public bool IsLoaded { get; set; }
	public float PastProgress { get; set; }

	public override void LoadAssetBundle(string url, int Version = -1)
	{
	}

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
			StringTableDesc dataDesc = new StringTableDesc();
			dataDesc.LoadFromXmlNode(node);
			AddData(dataDesc.ID, dataDesc);
		}
		IsLoaded = true;
	}

	/// <summary>
	/// An unknown id gives an empty string.
	/// </summary>
	public string GetTextDesc(int id)
	{
		StringTableDesc Desc = GetData<StringTableDesc>(id);
		return Desc == null ? string.Empty : Desc.Doc;
	}
}
