/*
 * Holds one quest row, with name, type, value, cost and a linked ID read from an XML node.
 */
using UnityEngine;
using System.Xml;

public class QuestDataDesc
{
	public int ID { get; protected set; }
	public string Name { get; protected set; }
	public string Type { get; protected set; }
	public int Value { get; protected set; }
	public int Cost { get; protected set; }
	public int LinkID { get; protected set; }

	/// <summary>
	/// VALUE, COST and LINKID are read as integers.
	/// </summary>
	public virtual void LaodFromXmlNode(XmlNode node)
	{
		ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
		Name = Util.Xml.GetXmlNodeValue(node, ".//NAME");
		Type = Util.Xml.GetXmlNodeValue(node, ".//TYPE");
		Value = Util.Xml.GetXmlNodeValueInt(node, ".//VALUE");
		Cost = Util.Xml.GetXmlNodeValueInt(node, ".//COST");
		LinkID = Util.Xml.GetXmlNodeValueInt(node, ".//LINKID");
	}
}
