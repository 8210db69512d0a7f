/*
 * Loads ItemDataTableDesc rows and groups item IDs by their TIME text. The XmlDocument overload
 * reads each xml/DATA node, stores the row by ID and, when its type is not
 * SharedData.ITEM_TYPE.THEME, appends its ID to TimeList. The string and asset bundle overloads
 * fetch the document through the asset load manager and call that overload; IsLoaded is set after
 * all rows are read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ItemDataManager : Data.DataManager, IAsyncLoader
{
    public float LoadProgress { get; private set; }

    public bool IsLoaded { get; set; }
    public float PastProgress { get; set; }

    /// <summary>
    /// Maps a TIME string to the IDs of non-THEME items carrying it, in row order.
    /// </summary>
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
        XmlNodeList nodeList = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");

        foreach (XmlNode node in nodeList)
        {
            ItemDataTableDesc data = new ItemDataTableDesc();
            data.LaodFromXmlNode(node);
            AddData(data.ID, data);
            // THEME items are still stored by ID and can be fetched with GetItemDataDesc, but they
            // never appear in TimeList.
            if (data.Type.Equals(SharedData.ITEM_TYPE.THEME) == false)
            {
                AddTimeItemList(data.Time, data.ID);
            }
        }

        IsLoaded = true;
    }

    public ItemDataTableDesc GetItemDataDesc(int ID)
    {
        return GetData<ItemDataTableDesc>(ID);
    }

    /// <summary>
    /// Returns the live list for the time key, or null when no non-THEME item used it.
    /// </summary>
    public List<int> GetTimeItemList(string Time)
    {
        List<int> TempItems = null;
        if (TimeList.TryGetValue(Time, out TempItems) == false)
        {
            return null;
        }

        return TempItems;
    }

    /// <summary>
    /// Unlike AddThemaKindList, this does not check for duplicates, so an ID added twice for the
    /// same time appears twice.
    /// </summary>
    public void AddTimeItemList(string Time, int ID)
    {
        List<int> Items = null;
        if (TimeList.TryGetValue(Time, out Items) == false)
        {
            Items = new List<int>();
            TimeList.Add(Time, Items);
        }

        Items.Add(ID);
    }
} // ItemDataManager
