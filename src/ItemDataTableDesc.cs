/*
 * Reads one item row from an XML node into typed properties, with the enum type parsed from text
 * and the target read as a float.
 */
using UnityEngine;
using System.Xml;

public class ItemDataTableDesc
{
    public int ID { get; protected set; }
    public string Name { get; protected set; }
    public SharedData.ITEM_TYPE Type { get; protected set; }
    public string Time { get; protected set; }
    public string TypeAttr { get; protected set; }
    public string Descript { get; protected set; }
    public int Value { get; protected set; }
    public int Level { get; protected set; }
    public int LinkPackageID { get; protected set; }
    public float TargetLinkID { get; protected set; }
    public int Check_Item { get; protected set; }
    public int Check_Rank { get; protected set; }
    public int Cost { get; protected set; }
    public string Decript { get; protected set; }
    public string IConName { get; protected set; }

    /// <summary>
    /// Several properties read elements with other names: Value comes from TYPE_VALUE,
    /// LinkPackageID from LINK_THEME, Cost from PRICE, Descript from DEC, IConName from ICON and
    /// TypeAttr from TYPE_ATT.
    /// </summary>
    public virtual void LaodFromXmlNode(XmlNode node)
    {
        ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
        Name = Util.Xml.GetXmlNodeValue(node, ".//NAME");
        // TYPE is parsed into SharedData.ITEM_TYPE; ItemDataManager compares it with THEME to
        // decide whether the item joins its time list.
        Type = Util.Xml.GetXmlNodeValueEnum<SharedData.ITEM_TYPE>(node, ".//TYPE");
        Time = Util.Xml.GetXmlNodeValue(node, ".//TIME");
        TypeAttr = Util.Xml.GetXmlNodeValue(node, ".//TYPE_ATT");
        Value = Util.Xml.GetXmlNodeValueInt(node, ".//TYPE_VALUE");
        Level = Util.Xml.GetXmlNodeValueInt(node, ".//LEVEL");
        LinkPackageID = Util.Xml.GetXmlNodeValueInt(node, ".//LINK_THEME");
        Check_Item = Util.Xml.GetXmlNodeValueInt(node, ".//CHECK_ITEM");
        Check_Rank = Util.Xml.GetXmlNodeValueInt(node, ".//CHECK_RANK");
        Cost = Util.Xml.GetXmlNodeValueInt(node, ".//PRICE");
        Descript = Util.Xml.GetXmlNodeValue(node, ".//DEC");
        IConName = Util.Xml.GetXmlNodeValue(node, ".//ICON");
        // TARGET is read with the float reader, so TargetLinkID can hold fractional values, unlike
        // the int link fields.
        TargetLinkID = Util.Xml.GetXmlNodeValueFloat(node, ".//TARGET");
    }
} // ItemDataTableDesc
