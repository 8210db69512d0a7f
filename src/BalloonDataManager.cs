/*
 * Loads BalloonDataDesc rows into the keyed store inherited from Data.DataManager and returns them
 * by ID. Both asynchronous entry points hand a file to the game's asset load manager; once a
 * parsed XmlDocument comes back, they pass it to the XmlDocument overload. That overload turns
 * every xml/DATA node into a row, stores it under its ID and sets IsLoaded only after the whole
 * list is read, so readers should wait for that flag.
 */
using UnityEngine;
using System.Xml;

public class BalloonDataManager : Data.DataManager, IAsyncLoader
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

    /// <summary>
    /// This overload passes no progress callback, so LoadProgress does not move, and a null
    /// document is dropped without any log.
    /// </summary>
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
        XmlNodeList nodeList = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");

        foreach (XmlNode node in nodeList)
        {
            BalloonDataDesc data = new BalloonDataDesc();
            data.LaodFromXmlNode(node);
            // Rows are keyed by their ID element, so what happens with two rows sharing an ID
            // depends on AddData.
            AddData(data.ID, data);
        }

        IsLoaded = true;
    }

    public BalloonDataDesc GetBalloonDataDesc(int ID)
    {
        return GetData<BalloonDataDesc>(ID);
    }
} // BalloonDataManager
