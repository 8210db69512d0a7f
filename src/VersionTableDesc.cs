/*
 * Holds one version row: major and minor numbers, a check flag and a table version, read as
 * integers from an XML node.
 */
using UnityEngine;

public class VersionTableDesc 
{
	public int ID { get; protected set; }
	public int MajorVersion { get; protected set; }
	public int MinVersion { get; protected set; }

	/// <summary>
	/// Filled from the CHECK_FLAG element.
	/// </summary>
	public int VersionFlag { get; protected set; }

	/// <summary>
	/// Filled from the GAME_TABLE_VER element.
	/// </summary>
	public int TableVer { get; protected set; }

	public virtual void LoadFromXmlNode(System.Xml.XmlNode node) 
	{
		ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
		MajorVersion = Util.Xml.GetXmlNodeValueInt(node, ".//MAJOR_VERSION");
		MinVersion = Util.Xml.GetXmlNodeValueInt(node, ".//MIN_VERSION");
		VersionFlag = Util.Xml.GetXmlNodeValueInt(node, ".//CHECK_FLAG");
		TableVer = Util.Xml.GetXmlNodeValueInt(node, ".//GAME_TABLE_VER");
	}

}
