/*
 * Reads one event row from an XML node: IDs, name, description key, theme, event number, five kind
 * values, a linked DirDataDesc ID, NPC fields and a title.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class EventDataDesc
{
    public int ID { get; protected set; }
    public string Name { get; protected set; }
    public string DiscriptID { get; protected set; }
    public string Thema { get; protected set; }
    public int EventNo { get; protected set; }
    public List<int> KindList = new List<int>();
    public int DirDatID { get; protected set; }
    public int NpcID { get; protected set; }
    public string NpcName { get; protected set; }
    public string TitleName { get; protected set; }

    public virtual void LaodFromXmlNode(XmlNode node)
    {
        ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
        Name = Util.Xml.GetXmlNodeValue(node, ".//NAME");
        // DiscriptID and Thema are read from the DISCRIPT and THEME elements and kept as raw
        // strings.
        DiscriptID = Util.Xml.GetXmlNodeValue(node, ".//DISCRIPT");
        Thema = Util.Xml.GetXmlNodeValue(node, ".//THEME");
        EventNo = Util.Xml.GetXmlNodeValueInt(node, ".//EVENT_NO");
        // Every KIND_1 to KIND_5 value is added, zeros included, so KindList always gets five
        // entries in column order, unlike the zero-skipping scene loop in DirDataDesc.
        for (int i = 0; i < 5; i++)
        {
            KindList.Add(Util.Xml.GetXmlNodeValueInt(node, ".//KIND_" + (1 + i)));
        }
        DirDatID = Util.Xml.GetXmlNodeValueInt(node, ".//DIR_ID");
        NpcID = Util.Xml.GetXmlNodeValueInt(node, ".//NPC_ID");
        NpcName = Util.Xml.GetXmlNodeValue(node, ".//NPC_NAME");
        TitleName = Util.Xml.GetXmlNodeValue(node, ".//TITLE_NAME");
    }
} // EventDataDesc
