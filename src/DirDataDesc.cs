/*
 * Reads one row from an XML node: an ID, a name and up to five scene IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class DirDataDesc
{
    public int ID { get; protected set; }
    public string Name { get; protected set; }
    public List<int> SceneList = new List<int>();

    public virtual void LaodFromXmlNode(XmlNode node)
    {
        ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
        Name = Util.Xml.GetXmlNodeValue(node, ".//NAME");
        // Checks SCENE_1 to SCENE_5 in order and keeps only non-zero values, so SceneList holds
        // between 0 and 5 IDs in column order.
        for (int i = 0; i < 5; i++)
        {
            int SceneID = Util.Xml.GetXmlNodeValueInt(node, ".//SCENE_" + (i + 1));
            if (SceneID != 0)
            {
                SceneList.Add(SceneID);
            }
        }
    }
} // DirDataDesc
