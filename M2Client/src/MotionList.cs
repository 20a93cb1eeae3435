/*
 * XML-serializable motion table. Each Motion element carries its types, name, file name and move
 * distance as attributes, plus an EndCenterAdjust child element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SytaVia;

[XmlRoot]
public class MotionList
{
	#region Field
	/// <summary>
	/// Motion elements sit directly under the root, with no wrapping list element.
	/// </summary>
	[XmlElement("Motion")]
	public List<Motion> Motions;
	#endregion


	public class Motion
	{
		#region Field
		[XmlAttribute]
		public ActionType ActionType;

		[XmlAttribute]
		public CombatType CombatType;

		[XmlAttribute]
		public string Name;

		[XmlAttribute]
		public string Filename;

		[XmlAttribute]
		public float AnimationMoveDistance;

		[XmlElement]
		public XmlVector3 EndCenterAdjust;
		#endregion
	}
}
