/*
 * Reads one text entry: a string ID and the text from the column named by the given language.
 */
using UnityEngine;
using System.Xml;

public class NameTableDesc
{
    public string ID { get; protected set; }
    public string Language { get; protected set; }

    public virtual void LaodFromXmlNode(XmlNode node, string language)
    {
        ID = Util.Xml.GetXmlNodeValue(node, ".//id");
        Language = Util.Xml.GetXmlNodeValue(node, ".//"+language.ToLower());
        // Turns each two-character backslash-n sequence in the stored text into a real newline.
        Language = Language.Replace("\\n", "\n");
    }
} // NameTableDesc
