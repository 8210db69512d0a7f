/*
 * Loads MapTableDesc rows from xml/GameMapTable nodes into the keyed store of Data.DataManager and
 * returns them by ID. The string and asset bundle overloads get a parsed document from the asset
 * load manager and forward it to the XmlDocument overload, which stores each row under its ID and
 * sets IsLoaded at the end.
 */
using UnityEngine;
using System.Xml;

public class MapTableManager : Data.DataManager, IAsyncLoader
{
    public float LoadProgress { get; private set; }

    public bool IsLoaded { get; set; }
    public float PastProgress { get; set; }

    public override void LoadAssetBundle(string url, int Version = -1)
    {
    }

    public void LoadFromXml(string url, int Version = -1)
    {
        // The path is resolved under AssetHelper.GetStreamingAssetPath(); LoadProgress follows the
        // loader's progress callback.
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

    public void LoadFromXml(AssetBundle assetBundle, string filePath)
    {
        Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromAssetBundle(assetBundle, filePath, null, (XmlDocument xmlDocument) => {
            if (xmlDocument != null)
            {
                LoadFromXml(xmlDocument);
            }
        });
    }

    public void LoadFromXml(XmlDocument xmlDocument)
    {
        // Rows are GameMapTable elements directly under xml rather than DATA elements.
        XmlNodeList nodeList = Util.Xml.GetXmlNodes(xmlDocument, "xml/GameMapTable");

        foreach (XmlNode node in nodeList)
        {
            MapTableDesc data = new MapTableDesc();
            data.LaodFromXmlNode(node);
            AddData(data.ID, data);
        }

        IsLoaded = true;
    }

    public MapTableDesc GetMapDesc(int ID)
    {
        return GetData<MapTableDesc>(ID);
    }
} // MapTableManager
