/*
 * XML attribute form of a Vector3. The value constructor rounds components under 0.000001 in
 * magnitude to 0, a null instance converts to Vector3.zero, and a Vector3 converts back through
 * that constructor.
 */
using UnityEngine;
using System.Xml.Serialization;

public class XmlVector3
{
	[XmlAttribute]
	public float X;

	[XmlAttribute]
	public float Y;

	[XmlAttribute]
	public float Z;

	public XmlVector3()
	{
	}


	public XmlVector3(float x, float y, float z)
	{
		X = (!(Mathf.Abs(x) < 0.000001)) ? x : 0f;
		Y = (!(Mathf.Abs(y) < 0.000001)) ? y : 0f;
		Z = (!(Mathf.Abs(z) < 0.000001)) ? z : 0f;
	}

	public static implicit operator Vector3(XmlVector3 rhs)
	{
		if (rhs == null)
		{
			return Vector3.zero;
		}
		return new Vector3(rhs.X, rhs.Y, rhs.Z);
	}


	public static implicit operator XmlVector3(Vector3 rhs)
	{
		return new XmlVector3(rhs.x, rhs.y, rhs.z);
	}
}
