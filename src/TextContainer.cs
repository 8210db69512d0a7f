/*
 * Holds localized strings for one language, read from XML into a dictionary keyed by id and served
 * through GetText. Both the path load and the asset-bundle load go through the game's asset load
 * manager, whose callback hands the parsed document to the XmlDocument overload; that overload
 * fills the table and sets IsLoaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class TextContainer : IAsyncLoader {
    private Dictionary<string, string> _textDictionary = new Dictionary<string, string>();
    private string _language = "kor";

    public float LoadProgress { get; private set; }
    public bool IsLoaded { get; set; }
    public float PastProgress { get; set; }
    public string Url { get; private set; }


    public void LoadFromXml(string url, string language, int Version = -1) {
        Url = url;
        _language = language;
        string path = AssetHelper.GetStreamingAssetPath() + "/" + url;
        // The load is asynchronous: LoadProgress follows the progress callback, and a null
        // document is ignored.
        Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromWww(path, Version, 
            (float progress) => 
            {
                LoadProgress = progress;
            },
            (XmlDocument xmlDocument) =>
            {
                if (xmlDocument != null)
                {
                    LoadFromXml(xmlDocument);
                Debug.Log("Load TextContainer");
                }
            }
        );
    }

    public void LoadFromXml(AssetBundle assetBundle, string filePath,string language)
    {
            Url = filePath;
            _language = language;
        Singleton<GameManager>.Instance.AssetLoadManager.LoadXmlFromAssetBundle(assetBundle, filePath, null,
            (XmlDocument xmlDocument) =>
            {
                if (xmlDocument != null)
                    LoadFromXml(xmlDocument);
                else
                {
                    MyDebug.Debug.Log("-----------------------Not AsssetBundle Load ---------------" + GetType());
                    // If the bundle gives no document, this retries from streaming assets with the
                    // same path and the default version.
                    LoadFromXml(filePath, _language);
                }
            }
        );
    }

    public void LoadFromXml(XmlDocument xmlDocument) {
        // Clearing first makes a reload replace the table instead of merging into it.
        _textDictionary.Clear();

        do {
            XmlNodeList nodeList = Util.Xml.GetXmlNodes(xmlDocument, "xml/text");

            foreach (XmlNode node in nodeList) {
                string key = Util.Xml.LoadAttributeString(node, "id");

                if (string.IsNullOrEmpty(key)) continue;

                string value = string.Empty;

                foreach (XmlNode childNode in node.ChildNodes) {
                    // Only the child named after the language counts; with "eng", <text
                    // id="a"><eng>Hi</eng></text> stores a → Hi, and ids without such text are
                    // skipped.
                    if (childNode.Name == _language) {
                        value = childNode.FirstChild != null ? childNode.FirstChild.Value : string.Empty;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(value)) continue;

                // Add throws on a repeated id.
                _textDictionary.Add(key, value);
            }
        } while (false);

        IsLoaded = true;
    }

    public string GetText(string id) {
        string value = string.Empty;
        // A missing id leaves value null, since TryGetValue resets it.
        _textDictionary.TryGetValue(id, out value);
        return value;
    }
}
