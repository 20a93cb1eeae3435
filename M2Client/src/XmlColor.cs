/*
 * Stores a Color as four XML attributes and converts implicitly both ways, so serialized data can
 * be assigned straight to and from Unity colors.
 */
using System.Xml.Serialization;
using UnityEngine;

//Color관련시리얼라이즈
public class XmlColor
{
    [XmlAttribute]
    public float R;
    [XmlAttribute]
    public float G;
    [XmlAttribute]
    public float B;
    [XmlAttribute]
    public float A;

    public XmlColor() { }

    public XmlColor(float r, float g, float b, float a)
    {
        R = r;
        G = g;
        B = b;
        A = a;
    }

    public static implicit operator Color(XmlColor rhs)
    {
        if (rhs == null)
        {
            // A missing element becomes fully transparent black.
            return Color.clear;
        }
        return new Color(rhs.R, rhs.G, rhs.B, rhs.A);
    }

    public static implicit operator XmlColor(Color rhs)
    {
        return new XmlColor(rhs.r, rhs.g, rhs.b, rhs.a);
    }
}
