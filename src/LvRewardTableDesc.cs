/*
 * Reads one reward row from an XML node, using its Level element as the ID along with a Gold
 * amount.
 */
using UnityEngine;
using System.Xml;

public class LvRewardTableDesc
{
    public int ID { get; protected set; }
    public int Gold { get; protected set; }

    public virtual void LaodFromXmlNode(XmlNode node)
    {
        ID = Util.Xml.GetXmlNodeValueInt(node, ".//Level");
        Gold = Util.Xml.GetXmlNodeValueInt(node, ".//Gold");
    }
} // LvRewardTableDesc
