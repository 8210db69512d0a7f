/*
 * Holds one result row read from an XML node: ID, name, a dead-check value, a star count and a
 * linked ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ResultTableDesc
{
	public int ID { get; protected set; }
	public string Name { get; protected set; }
	public string View { get; protected set; }
	public int SpendTime { get; protected set; } //소모 시간
	public int DirDatID { get; protected set; }
	public int DeadCheck { get; protected set; }
	public int StarCount { get; protected set; } //Star Count
	public List<SharedData.ResultData> ResultList = new List<SharedData.ResultData>();

	public virtual void LaodFromXmlNode(XmlNode node)
	{
		ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
		Name = Util.Xml.GetXmlNodeValue(node, ".//NAME");
		// DEAD_CHECK is read as a float and truncated toward zero, so "2.7" becomes 2.
		DeadCheck = (int)Util.Xml.GetXmlNodeValueFloat(node, ".//DEAD_CHECK");
		StarCount = Util.Xml.GetXmlNodeValueInt(node, ".//STAR_COUNT");
		// DirDatID is filled from the DIR_ID element.
		DirDatID = Util.Xml.GetXmlNodeValueInt(node, ".//DIR_ID");
	}
}
