/// <summary>
/// Packs a Unity colour into one int as 8-bit RGBA, most significant byte first, and unpacks it,
/// plus two small float helpers.
/// </summary>
public static class M2Math
{
    public static int ColorToInt(this UnityEngine.Color color)
    {
        return Color32ToInt(color);
    }

    public static int Color32ToInt(this UnityEngine.Color32 color)
    {
        // Example: opaque red (255,0,0,255) packs to 0xFF0000FF, which as a signed int is
        // -16776961.
        return (color.r << 24) | (color.g << 16) | (color.b << 8) | color.a;
    }

    public static UnityEngine.Color IntToColor(this int color)
    {
        return new UnityEngine.Color32((byte)((color >> 24) & 0xFF), (byte)((color >> 16) & 0xFF), (byte)((color >> 8) & 0xFF), (byte)((color >> 0) & 0xFF));
    }

    public static bool Approximate(this float host, float guest, float epsilon = 0.01f)
    {
        return UnityEngine.Mathf.Abs(host - guest) <= epsilon;
    }

    public static float Fraction(this float value)
    {
        // The cast truncates toward zero, so 2.75 gives 0.75 and -1.25 gives -0.25.
        return value - (int)value;
    }
}
