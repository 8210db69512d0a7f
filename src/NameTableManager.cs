/*
 * Loads NameTableDesc text rows for one language into the store of Data.DataManager, keyed by
 * string ID. The asset bundle overload records the language, then the loaded document goes to the
 * XmlDocument overload, which reads each xml/DATA node's id and that language's column and sets
 * IsLoaded at the end. GetNameDesc then returns the text for an ID.
 */
using UnityEngine;
using System.Xml;

public class NameTableManager : Data.DataManager, IAsyncLoader
{
    public float LoadProgress { get; private set; }

    public float PastProgress { get; set; }
    public bool IsLoaded { get; set; }
    /// <summary>
    /// The language name is lower-cased to pick the element read from each row, so it must be set
    /// before the XmlDocument overload runs.
    /// </summary>
    public string Language;

    public override void LoadAssetBundle(string url, int Version = -1)
    {
    }

    public void LoadFromXml(string url, int Version = -1)
    {
        // This overload does not set Language, so the document is read with whatever value
        // Language already holds.
        string path = AssetHelper.GetStreamingAssetPath() + "/" + url;
        Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromWww(path, Version,
            (float progress) => {
                LoadProgress = progress;
            }, (XmlDocument xmlDocument) => {
                if (xmlDocument != null)
                {
                    LoadFromXml(xmlDocument);
                }
                else
                {
                    MyDebug.Debug.Log("------------------------- AsssetBundle Load ---------------" + GetType().ToString());
                }
            });
    }

    public void LoadFromXml(AssetBundle assetBundle, string filePath, string language)
    {
        // Language is assigned before the load starts, so it is already set when the completion
        // callback parses the rows.
        Language = language;

        Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromAssetBundle(assetBundle, filePath, null, (XmlDocument xmlDocument) => {
            if (xmlDocument != null)
            {
                LoadFromXml(xmlDocument);
            }
        });
    }

    public void LoadFromXml(XmlDocument xmlDocument)
    {
        XmlNodeList nodeList = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");

        foreach (XmlNode node in nodeList)
        {
            NameTableDesc data = new NameTableDesc();
            data.LaodFromXmlNode(node, Language);
            AddData(data.ID, data);
        }

        IsLoaded = true;
    }

    /// <summary>
    /// Returns the text for the ID, or null when no row was stored under it.
    /// </summary>
    public string GetNameDesc(string id)
    {
        if (GetData<NameTableDesc>(id) == null)
        {
            return null;
        }

        return GetData<NameTableDesc>(id).Language;
    }
} // NameTableManager
