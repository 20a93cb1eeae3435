/*
 * Stores a Vector4 or Quaternion as four XML attributes, with implicit conversions both ways for
 * each type.
 */
using System.Xml.Serialization;
using UnityEngine;

// Generict wrapper to serialize Vector4
public class XmlVector4
{
    [XmlAttribute]
    public float X;
    [XmlAttribute]
    public float Y;
    [XmlAttribute]
    public float Z;
    [XmlAttribute]
    public float W;

    public XmlVector4() { }

    public XmlVector4(float x, float y, float z, float w)
    {
        // Magnitudes below 0.000001 are written as exactly 0. For example, 1e-8 becomes 0, which
        // keeps tiny float noise out of the XML.
        X = Mathf.Abs(x) < 0.000001 ? 0 : x;
        Y = Mathf.Abs(y) < 0.000001 ? 0 : y;
        Z = Mathf.Abs(z) < 0.000001 ? 0 : z;
        W = Mathf.Abs(w) < 0.000001 ? 0 : w;
    }

    // Unity Vcctor4 <-> XmlVector4
    public static implicit operator Vector4(XmlVector4 rhs)
    {
        if (rhs == null)
        {
            return Vector4.zero;
        }
        return new Vector4(rhs.X, rhs.Y, rhs.Z, rhs.W);
    }

    public static implicit operator Quaternion(XmlVector4 rhs)
    {
        if (rhs == null)
        {
            // A missing element becomes no rotation instead of an all-zero quaternion.
            return Quaternion.identity;
        }
        // The components are copied into x, y, z and w as they are, with no normalization.
        return new Quaternion(rhs.X, rhs.Y, rhs.Z, rhs.W);
    }

    public static implicit operator XmlVector4(Vector4 rhs)
    {
        return new XmlVector4(rhs.x, rhs.y, rhs.z, rhs.w);
    }

    public static implicit operator XmlVector4(Quaternion rhs)
    {
        return new XmlVector4(rhs.x, rhs.y, rhs.z, rhs.w);
    }
}
