using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// One result text table (DEAD_DOC, LIVE_DOC, FIRST_*_DOC, END_*_DOC), rows keyed by ID. In
/// DEAD_DOC/LIVE_DOC the ID is the result id; FIRST_*/END_* rows also have a TYPE (HOME, QUIZ or a
/// theme) and RS_ID.
/// </summary>
public class DocTableManager : Data.DataManager, IAsyncLoader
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
	/// With stringKey -1 (or a key this table lacks) a random row of docType is picked and its id
	/// is written back, so a later call on the paired table and GetTextData use the same row.
	/// Returns an empty string, leaving stringKey as it was, when no row fits.
	/// </summary>
	public string GetDocTypeRandomString(string docType, ref int stringKey)
	{
		StringTableDesc Desc = GetTextData(stringKey);
		if (Desc == null)
		{
			List<StringTableDesc> TypeList = new List<StringTableDesc>();
			foreach (DictionaryEntry Entry in _dataTable)
			{
				StringTableDesc Row = Entry.Value as StringTableDesc;
				if (Row.Type.Equals(docType))
				{
					TypeList.Add(Row);
				}
			}
			if (TypeList.Count == 0)
			{
				return string.Empty;
			}
			TypeList.Sort((StringTableDesc A, StringTableDesc B) => { return A.ID.CompareTo(B.ID); });
			Desc = TypeList[Random.Range(0, TypeList.Count)];
			stringKey = Desc.ID;
		}
		return Desc.Doc;
	}

	/// <summary>
	/// The text of the row whose ID is resultId; empty when there is none.
	/// </summary>
	public string GetTextDesc(int resultId)
	{
		StringTableDesc Desc = GetTextData(resultId);
		return Desc == null ? string.Empty : Desc.Doc;
	}

	public StringTableDesc GetTextData(int stringKey)
	{
		return GetData<StringTableDesc>(stringKey);
	}
}
