/*
 * Holds one package row read from an XML node. PackageDataManager creates one of these per DATA
 * element and files it by ID. The properties are only set by LaodFromXmlNode, which fills them
 * from child elements.
 */
using UnityEngine;
using System.Xml;

public class PackageDataDesc
{
	public int ID { get; protected set; }
	public string Name { get; protected set; }
	public string PackageName { get; protected set; }
	/// <summary>
	/// Raw text of the TIME element; PackageDataManager groups package types by this value.
	/// </summary>
	public string TIME { get; protected set; }
	/// <summary>
	/// Holds the STAGE element's text, the same value as Stage, not the TIME element.
	/// </summary>
	public string Time { get; protected set; }
	public int Level { get; protected set; }
	public string Stage { get; protected set; }
	public string NextStage { get; protected set; }
	public SharedData.STATGE_TYPE SelectStage { get; protected set; }
	/// <summary>
	/// Parsed from the PACKAGE_NAME element, the same text that PackageName holds, so that text
	/// must match a PROB_TYPE member name.
	/// </summary>
	public SharedData.PROB_TYPE PackageType { get; protected set; }
	public int Packagelevel { get; protected set; }
	public int Slot { get; protected set; }
	public int Item_Check1 { get; protected set; }
	public int Item_Check2 { get; protected set; }
	public int Cost { get; protected set; }
	public string IConName { get; protected set; }
	public string SoundName { get; protected set; }

	/// <summary>
	/// Each value is looked up with a ".//" descendant path under the given node.
	/// </summary>
	public virtual void LaodFromXmlNode(XmlNode node)
	{
		ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
		Name = Util.Xml.GetXmlNodeValue(node, ".//NAME");
		PackageName = Util.Xml.GetXmlNodeValue(node, ".//PACKAGE_NAME");
		TIME = Util.Xml.GetXmlNodeValue(node, ".//TIME");
		Level = Util.Xml.GetXmlNodeValueInt(node, ".//LEVEL");
		// The STAGE element is read into Stage, and into Time, which the scene's SITE checks read.
		Stage = Time = Util.Xml.GetXmlNodeValue(node, ".//STAGE");
		NextStage = Util.Xml.GetXmlNodeValue(node, ".//NEXT_STAGE");
		SelectStage = Util.Xml.GetXmlNodeValueEnum<SharedData.STATGE_TYPE>(node, ".//SELECT_STAGE");
		PackageType = Util.Xml.GetXmlNodeValueEnum<SharedData.PROB_TYPE>(node, ".//PACKAGE_NAME");
		Packagelevel = Util.Xml.GetXmlNodeValueInt(node, ".//PACKAGE_LEVEL");
		Slot = Util.Xml.GetXmlNodeValueInt(node, ".//SLOT");
		Item_Check1 = Util.Xml.GetXmlNodeValueInt(node, ".//ITEM_CHECK_1");
		Item_Check2 = Util.Xml.GetXmlNodeValueInt(node, ".//ITEM_CHECK_2");
		Cost = Util.Xml.GetXmlNodeValueInt(node, ".//MONEY_COST");
		IConName = Util.Xml.GetXmlNodeValue(node, ".//ICON_NAME");
		// A value of "0" in ICON_NAME means no icon and is stored as null.
		if (IConName.Equals("0")) IConName = null;

		SoundName = Util.Xml.GetXmlNodeValue(node, ".//SOUND_NAME");
		// SOUND_NAME follows the same "0" rule, ending up as null.
		if (SoundName.Equals("0")) SoundName = null;
	}
}
