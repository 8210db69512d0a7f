/*
 * Loads EventDataDesc rows and builds two per-theme indexes beside the keyed store of
 * Data.DataManager. The XmlDocument overload reads each xml/DATA node; a row whose title is not
 * "-1" is stored by ID and feeds both ThemaLvKindList and ThemaKindList. The two asynchronous
 * loaders fetch the document through the asset load manager and call that overload. IsLoaded is
 * set after all rows are indexed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class EventDataManager : Data.DataManager, IAsyncLoader
{
    public float LoadProgress { get; private set; }

    public bool IsLoaded { get; set; }
    public float PastProgress { get; set; }
    public string SubName { get; set; }

    /// <summary>
    /// Maps a theme string to the event IDs of that theme, each ID at most once, in row order.
    /// </summary>
    public Dictionary<string, List<int>> ThemaKindList = new Dictionary<string,List<int>>();
    /// <summary>
    /// Maps a theme string to the distinct kind values of its rows with EventNo 6 or lower, in the
    /// order they were first seen.
    /// </summary>
    public Dictionary<string, List<int>> ThemaLvKindList = new Dictionary<string,List<int>>();

    public override void LoadAssetBundle(string url, int Version = -1)
    {
    }

    public void LoadFromXml(string url, int Version = -1)
    {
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
        XmlNodeList nodeList = Util.Xml.GetXmlNodes(xmlDocument, "xml/DATA");

        foreach (XmlNode node in nodeList)
        {
            EventDataDesc data = new EventDataDesc();
            data.LaodFromXmlNode(node);
            // Rows titled "-1" are left out of the store and out of both theme indexes.
            if (data.TitleName.Equals("-1") == false)
            {
                AddData(data.ID, data);
                AddThemaLvKindList(data.Thema, data.EventNo, data.KindList);
                AddThemaKindList(data.Thema, data.ID);
            }
        }

        IsLoaded = true;
    }

    /// <summary>
    /// Appends to the theme's list the kind values not yet in it, without repeats. Example: list
    /// [3,5] and kinds [5,0,7,7,0] give RevisionList [0,7], so the list becomes [3,5,0,7]; zeros
    /// count as kinds because KindList keeps them.
    /// </summary>
    public void AddThemaLvKindList(string Thema, int EventNo, List<int> KindList)
    {
        List<int> TempList = null;
        System.Predicate<int> predicGroup = null;
        int Find = 0;
        int TempFind = 0;

        // Events numbered above 6 are ignored entirely, so their theme may never get an entry
        // here.
        if (EventNo > 6)
        {
            return;
        }

        if (ThemaLvKindList.TryGetValue(Thema, out TempList) == false)
        {
            TempList = new List<int>();
            ThemaLvKindList.Add(Thema, TempList);
        }

        List<int> RevisionList = new List<int>();
        for (int i = 0; i < KindList.Count; i++)
        {
            Find = KindList[i];
            {
                // The lambda captures Find itself, not a copy, but FindIndex runs right after each
                // assignment, so every search uses the current kind.
                predicGroup = (data) =>
                {
                    return data.Equals(Find);
                };
            }
            TempFind = TempList.FindIndex(predicGroup);
            // FindIndex returns -1 when nothing matches; a kind already collected from this row is
            // present too.
            if (TempFind != -1 || RevisionList.Contains(Find))
            {
                continue;
            }
            // New kinds are collected first and appended after the scan.
            RevisionList.Add(Find);            
        }

        for (int i = 0; i < RevisionList.Count; i++)
        {
            TempList.Add(RevisionList[i]);
        }
        RevisionList = null;
    }

    /// <summary>
    /// Returns the live list stored for the theme, or null when no row with EventNo 6 or lower
    /// added that theme.
    /// </summary>
    public List<int> GetLvThemaKindList(string Thema, int Lv = 1)
    {
        List<int> DataList = null;
        if (ThemaLvKindList.TryGetValue(Thema, out DataList) == false)
        {
            return null;
        }

        return DataList;
    }

    /// <summary>
    /// Adds an event ID to its theme's list unless it is already there.
    /// </summary>
    public void AddThemaKindList(string Thema, int ID)
    {
        List<int> TempList = null;
        System.Predicate<int> predicGroup = null;

        if (ThemaKindList.TryGetValue(Thema, out TempList) == false)
        {
            TempList = new List<int>();
            ThemaKindList.Add(Thema, TempList);
        }
        {
            predicGroup = (data) =>
            {
                return data.Equals(ID);
            };
        }
        // FindIndex returns -1 when the ID is absent; otherwise the method returns early and the
        // list stays as it is.
        int Find = TempList.FindIndex(predicGroup);
        if (Find != -1)
            return;

        TempList.Add(ID);
    }

    public List<int> GetThemaKindList(string Thema)
    {
        // Returns the live list, so callers that change it change the index; null means the theme
        // was never added.
        List<int> DataList = null;
        if (ThemaKindList.TryGetValue(Thema, out DataList) == false)
        {
            return null;
        }

        return DataList;
    }

    public EventDataDesc GetEventDataDesc(int ID)
    {
        return GetData<EventDataDesc>(ID);
    }
} // EventDataManager
