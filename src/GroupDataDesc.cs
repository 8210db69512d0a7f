/*
 * Reads one group row from an XML node: an ID, two enum fields, a name, a description and up to
 * four package IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class GroupDataDesc
{
    public int ID { get; protected set; }
    public string Name { get; protected set; }
    public string Discript { get; protected set; }
    public SharedData.PACKAGE_TYPE GroupType { get; protected set; }
    public SharedData.STATGE_TYPE StageType { get; protected set; }
    public List<int> PackageList = new List<int>();

    public virtual void LaodFromXmlNode(XmlNode node)
    {
        ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
        // The PACKAGE_STAT and STAGE texts are turned into SharedData enum values through the
        // generic enum reader in Util.Xml.
        GroupType = Util.Xml.GetXmlNodeValueEnum<SharedData.PACKAGE_TYPE>(node, ".//PACKAGE_STAT");
        StageType = Util.Xml.GetXmlNodeValueEnum<SharedData.STATGE_TYPE>(node, ".//STAGE");
        Name = Util.Xml.GetXmlNodeValue(node, ".//NAME");
        // This element name is mixed case, unlike the upper-case names around it, and XPath
        // matching is case-sensitive.
        Discript = Util.Xml.GetXmlNodeValue(node, ".//Discript");
        // PACKAGE_ID_1 to PACKAGE_ID_4 are read in order, and zero values are dropped, so
        // PackageList has between 0 and 4 entries.
        for (int i = 0; i < 4; i++)
        {
            int PackageID = Util.Xml.GetXmlNodeValueInt(node, ".//PACKAGE_ID_" + (1 + i));
            if (PackageID != 0)
            {
                PackageList.Add(PackageID);
            }
        }
    }
} // GroupDataDesc
