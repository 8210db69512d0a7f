/*
 * Holds one row of a table read from XML: an ID, a name, a target number, animation IDs and
 * emoticon strings for the PC and NPC sides, and a line of text, each filled from a child element
 * of one node.
 */
using UnityEngine;
using System.Xml;

public class BalloonDataDesc
{
    public int ID { get; protected set; }
    public string Name { get; protected set; }
    public int Target { get; protected set; }
    public int Pc_AniID { get; protected set; }
    public int Npc_AniID { get; protected set; }
    public string Pc_Emoti { get; protected set; }
    public string Npc_Emoti { get; protected set; }
    public string Comment { get; protected set; }

    /// <summary>
    /// Each value comes from the first descendant element found by a relative XPath; Comment reads
    /// STRING and the emoticon fields read PC_EMOTICON and NPC_EMOTICON, so renaming a property
    /// does not change which element feeds it.
    /// </summary>
    public virtual void LaodFromXmlNode(XmlNode node)
    {
        ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
        Name = Util.Xml.GetXmlNodeValue(node, ".//NAME");
        Target = Util.Xml.GetXmlNodeValueInt(node, ".//TARGET");
        Pc_AniID = Util.Xml.GetXmlNodeValueInt(node, ".//PC_ANI_ID");
        Npc_AniID = Util.Xml.GetXmlNodeValueInt(node, ".//NPC_ANI_ID");
        Pc_Emoti = Util.Xml.GetXmlNodeValue(node, ".//PC_EMOTICON");
        Npc_Emoti = Util.Xml.GetXmlNodeValue(node, ".//NPC_EMOTICON");
        Comment = Util.Xml.GetXmlNodeValue(node, ".//STRING");
    }
} // BalloonDataDesc
