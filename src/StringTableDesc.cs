using System.Xml;

/// <summary>
/// One text row: ID, STRING and, in the FIRST_*/END_* doc tables, TYPE and RS_ID (the result
/// screen prefab name). Missing columns read as empty.
/// </summary>
public class StringTableDesc
{
	public int ID { get; protected set; }
	public string Type { get; protected set; }
	public string Doc { get; protected set; }
	public string RsID { get; protected set; }

	public virtual void LoadFromXmlNode(XmlNode node)
	{
		ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
		Type = Util.Xml.GetXmlNodeValue(node, ".//TYPE");
		Doc = Util.Xml.GetXmlNodeValue(node, ".//STRING");
		RsID = Util.Xml.GetXmlNodeValue(node, ".//RS_ID");
	}
}
