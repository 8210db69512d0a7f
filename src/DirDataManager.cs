/*
 * Loads DirDataDesc rows into the keyed store of Data.DataManager and returns them by ID. A file
 * path or an asset bundle entry is passed to the asset load manager, and the parsed XmlDocument
 * comes back through a callback to the XmlDocument overload. That overload builds one row per
 * xml/DATA node, adds it under its ID and sets IsLoaded once every node is stored.
 */
using UnityEngine;
using System.Xml;

public class DirDataManager : Data.DataManager, IAsyncLoader
{
    public float LoadProgress { get; private set; }

    public bool IsLoaded { get; set; }
    public float PastProgress { get; set; }
    public string SubName { get; set; }

    public override void LoadAssetBundle(string url, int Version = -1)
    {
    }

    public void LoadFromXml(string url, int Version = -1)
    {
        string path = "file://" + Application.dataPath + "/" + url;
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

    public void LoadFromXml(AssetBundle assetBundle, string filePath)
    {
        // No progress callback is given here, so LoadProgress keeps its last value while this load
        // runs.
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
            DirDataDesc data = new DirDataDesc();
            data.LaodFromXmlNode(node);
            AddData(data.ID, data);
        }

        IsLoaded = true;
    }

    public DirDataDesc GetDirDataDesc(int ID)
    {
        return GetData<DirDataDesc>(ID);
    }
} // DirDataManager
