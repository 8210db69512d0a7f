/*
 * Loads GroupDataDesc rows from xml/Sheet1 nodes into the keyed store of Data.DataManager and
 * keeps a map from stage to name. The two asynchronous loaders get the document from the asset
 * load manager and pass it to the XmlDocument overload. That overload stores each row by ID,
 * records its name under the text of its stage enum and sets IsLoaded after the last node.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class GroupDataManager : Data.DataManager, IAsyncLoader
{
    public float LoadProgress { get; private set; }

    public bool IsLoaded { get; set; }
    public float PastProgress { get; set; }

    /// <summary>
    /// Keys are StageType.ToString() values, so lookups must use the enum member's name, such as
    /// the result of calling ToString on that member.
    /// </summary>
    public Dictionary<string, string> StageNameList = new Dictionary<string, string>();
    public override void LoadAssetBundle(string url, int Version = -1)
    {
    }

    public void LoadFromXml(string url, int Version = -1)
    {
        // The file is resolved under AssetHelper.GetStreamingAssetPath(); a null document only
        // logs and leaves IsLoaded as it was.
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
        // Rows are read from Sheet1 elements under xml, not from DATA as in the other tables.
        XmlNodeList nodeList = Util.Xml.GetXmlNodes(xmlDocument, "xml/Sheet1");

        foreach (XmlNode node in nodeList)
        {
            GroupDataDesc data = new GroupDataDesc();
            data.LaodFromXmlNode(node);
            AddData(data.ID, data);
            // Set by key like AddData, so of two rows with the same STAGE the later name stays.
            StageNameList[data.StageType.ToString()] = data.Name;
        }

        IsLoaded = true;
    }

    /// <summary>
    /// Returns the last name stored for the stage, or an empty string when the key is unknown, so
    /// callers never receive null from this method.
    /// </summary>
    public string GetStageName(string Stage)
    {
        string Names = string.Empty;
        if (StageNameList.TryGetValue(Stage, out Names))
        {
            return Names;
        }

        return string.Empty;
    }

    public GroupDataDesc GetGroupDataDesc(int ID)
    {
        return GetData<GroupDataDesc>(ID);
    }
} // GroupDataManager
