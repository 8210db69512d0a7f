/*
 * Loads LvRewardTableDesc rows, keyed by level, into the store of Data.DataManager and looks them
 * up with a level cap. The string and asset bundle overloads fetch a parsed document through the
 * asset load manager and forward it to the XmlDocument overload, which stores each xml/DATA row
 * and then sets IsLoaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class LvRewardTableManager : Data.DataManager, IAsyncLoader
{
    public float LoadProgress { get; private set; }

    public bool IsLoaded { get; set; }
    public float PastProgress { get; set; }

    public Dictionary<string, List<int>> TimeList = new Dictionary<string, List<int>>();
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
        Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromAssetBundle(assetBundle, filePath, null, (XmlDocument xmlDocument) => {
            if (xmlDocument != null)
            {
                LoadFromXml(xmlDocument);
            }
        });
    }

    public void LoadFromXml(XmlDocument xmlDocument)
    {
        // Each row is stored under the value of its Level element, since LvRewardTableDesc puts
        // that value in ID.
        XmlNodeList nodeList = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");

        foreach (XmlNode node in nodeList)
        {
            LvRewardTableDesc data = new LvRewardTableDesc();
            data.LaodFromXmlNode(node);
            AddData(data.ID, data);
        }

        IsLoaded = true;
    }

    /// <summary>
    /// Any level of 25 or more is read as 25, so level 30 returns the row stored under 25; levels
    /// below 25 are looked up as given.
    /// </summary>
    public LvRewardTableDesc GetDataDesc(int ID)
    {
        if (ID >= 25)
            ID = 25;

        return GetData<LvRewardTableDesc>(ID);
    }
} // LvRewardTableManager
