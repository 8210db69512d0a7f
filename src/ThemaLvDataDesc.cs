/*
 * Holds the costs for one level, read from COST_1 to COST_4 into LevelCostList at indices 0 to 3.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ThemaLvDataDesc
{
	public int ID { get; protected set; }
	public int Level { get; protected set; }
	public int Cost { get; protected set; }
	public List<int> LevelCostList = new List<int>();

	public virtual void LaodFromXmlNode(XmlNode node)
	{
		// ID and Level both come from LEVEL, so the manager files rows by level.
		ID = Util.Xml.GetXmlNodeValueInt(node, ".//LEVEL");
		Level = Util.Xml.GetXmlNodeValueInt(node, ".//LEVEL");
		for (int i = 0; i < 4; i++ )
		{
			LevelCostList.Add(Util.Xml.GetXmlNodeValueInt(node, ".//COST_" + (i+1)));
		}
	}
}
