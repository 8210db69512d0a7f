using System.Xml;

/// <summary>
/// One end-of-day comment row: the day's grade and its text ("[user]" stands for the player's name).
/// </summary>
public class DayResultTableDesc
{
	public int Grade { get; protected set; }
	public string Doc { get; protected set; }

	public virtual void LoadFromXmlNode(XmlNode node)
	{
		Grade = Util.Xml.GetXmlNodeValueInt(node, ".//GRADE");
		Doc = Util.Xml.GetXmlNodeValue(node, ".//STRING");
	}
}
