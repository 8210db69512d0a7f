/*
 * Holds one probability table row. Its event id and the four container probabilities are read as
 * integers from an XML node.
 */
using UnityEngine;
using System.Xml;

public class ProbTableDesc
{
	public int ID { get; protected set; }
	public int EventID { get; protected set; }
	public SharedData.PROB_TYPE Type { get; protected set; } //확률 테이블 타입
	public int Main_Prob { get; protected set; } //MAIN 컨테이너 확률
	public int HP_Prob { get; protected set; } //HP 컨테이너 확률
	public int Stress_Prob { get; protected set; } //STRESS 컨테이너 확률
	public int Lucky_Prob { get; protected set; } //LUCKY 컨테이너 확률

	/// <summary>
	/// Type is not read in this method.
	/// </summary>
	public virtual void LaodFromXmlNode(XmlNode node)
	{
		ID = Util.Xml.GetXmlNodeValueInt(node, ".//ID");
		EventID = Util.Xml.GetXmlNodeValueInt(node, ".//EVENT_ID");
		Main_Prob = Util.Xml.GetXmlNodeValueInt(node, ".//MAIN_PROB");
		HP_Prob = Util.Xml.GetXmlNodeValueInt(node, ".//HP_PROB");
		Stress_Prob = Util.Xml.GetXmlNodeValueInt(node, ".//STRESS_PROB");
		Lucky_Prob = Util.Xml.GetXmlNodeValueInt(node, ".//LUCKY_PROB");
	}
}
