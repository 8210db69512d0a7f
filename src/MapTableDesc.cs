/*
 * Reads one map row from an XML node: an ID and eleven integer values, each from the upper-case
 * element matching its property.
 */
using UnityEngine;
using System.Xml;

public class MapTableDesc
{
    public int ID { get; protected set; }
    public int City { get; protected set; }
    public int Ocean { get; protected set; }
    public int State { get; protected set; }
    public int Port { get; protected set; }
    public int Trade { get; protected set; }
    public int Explore { get; protected set; }
    public int DockYard { get; protected set; }
    public int Etc_1 { get; protected set; }
    public int Etc_2 { get; protected set; }
    public int Etc_3 { get; protected set; }
    public int Etc_4 { get; protected set; }
    
    /// <summary>
    /// All twelve values use the int reader, so every field is an int taken from a CITY, OCEAN,
    /// STATE or similarly named element under the node.
    /// </summary>
    public virtual void LaodFromXmlNode(XmlNode node)
    {
        ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
        City = Util.Xml.GetXmlNodeValueInt(node, ".//CITY");
        Ocean = Util.Xml.GetXmlNodeValueInt(node, ".//OCEAN");
        State = Util.Xml.GetXmlNodeValueInt(node, ".//STATE");
        Port = Util.Xml.GetXmlNodeValueInt(node, ".//PORT");
        Trade = Util.Xml.GetXmlNodeValueInt(node, ".//TRADE");
        Explore = Util.Xml.GetXmlNodeValueInt(node, ".//EXPLORE");
        DockYard = Util.Xml.GetXmlNodeValueInt(node, ".//DOCKYARD");
        Etc_1 = Util.Xml.GetXmlNodeValueInt(node, ".//ETC_1");
        Etc_2 = Util.Xml.GetXmlNodeValueInt(node, ".//ETC_2");
        Etc_3 = Util.Xml.GetXmlNodeValueInt(node, ".//ETC_3");
        Etc_4 = Util.Xml.GetXmlNodeValueInt(node, ".//ETC_4");
    }
} // MapTableDesc
