using UnityEngine;
using System.Xml;

/// <summary>
/// End-of-day comments keyed by grade.
/// </summary>
public class DayResultTableManager : Data.DataManager, IAsyncLoader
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
			DayResultTableDesc dataDesc = new DayResultTableDesc();
			dataDesc.LoadFromXmlNode(node);
			AddData(dataDesc.Grade, dataDesc);
		}
		IsLoaded = true;
	}

	/// <summary>
	/// Returns null when the grade has no row.
	/// </summary>
	public string GetGradeString(int grade)
	{
		DayResultTableDesc Desc = GetData<DayResultTableDesc>(grade);
		return Desc == null ? null : Desc.Doc;
	}
}
