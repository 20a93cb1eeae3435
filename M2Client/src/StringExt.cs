/*
 * Extension helpers for strings and colors. The parse helpers turn null, malformed or out-of-range
 * input into 0 rather than throwing. Color helpers convert between Color, hex text,
 * comma-separated channel lists and the bracketed color markup used by labels, with white as the
 * fallback for unusable input. The rest covers case-insensitive replace, loose boolean and enum
 * parsing, line counting, and case conversion that avoids a new string when nothing changes.
 * Localized text and Korean particle replacement are forwarded to Korean and M2Util.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using UnityEngine;

public static class StringExt
{
    /// <summary>
    /// 문자열 받침에 따라 조사 교체
    /// </summary>
    public static string ReplaceJosa(this string str)
    {
        return Korean.ReplaceJosa(str);
    }

    public static string OutputString(this string key, StringType tableType = StringType.UI)
    {
        return M2Util.OutputString(key, tableType);
    }

    public static string OutputString(this M2StrID key, StringType tableType = StringType.UI)
    {
        return M2Util.OutputString(key, tableType);
    }

    public static string Replace(this string str, string oldValue, string newValue, bool ignoreCase)
    {
        if (!ignoreCase)
            return str.Replace(oldValue, newValue);

        // oldValue is escaped, so characters like '.' or '(' are matched literally.
        Regex regex = new Regex(Regex.Escape(oldValue), RegexOptions.IgnoreCase);
        // newValue is used as a regex replacement pattern, so sequences such as "$1" or "$$" in it
        // are expanded rather than inserted literally.
        return regex.Replace(str, newValue);
    }

    public static int ParseInt(this string str)
    {
        if (str == null)
            return 0;

        int value = 0;
        // TryParse leaves 0 on failure. Text like "12a", or a number beyond the int range, yields
        // 0. This overload uses the current culture's number rules, unlike ParseFloat below.
        int.TryParse(str, out value);

        return value;
    }

    public static float ParseFloat(this string str)
    {
        if (str == null)
            return 0;

        float value = 0;
        // Invariant culture makes "." the decimal separator on every device. AllowThousands
        // accepts "1,234.5" as 1234.5.
        float.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);

        return value;
    }

    public static byte ParseByte(this string str)
    {
        if (str == null)
            return 0;

        byte value = 0;
        // Values outside 0..255, such as "256" or "-1", fail and yield 0.
        byte.TryParse(str, out value);

        return value;
    }

    public static long ParseLong(this string str)
    {
        if (str == null)
            return 0;

        long value = 0;
        long.TryParse(str, out value);

        return value;
    }

    public static string ToBase64(this string str)
    {
        // Encodes as UTF-8 before Base64, so non-ASCII text survives the round trip.
        byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
        return System.Convert.ToBase64String(data);
    }


    /// <summary>
    /// 유니티 Color를 Hex 문자열로 바꿔준다. 이때 리턴되는 문자열에는 유니티 RichLabel의 스타일링에 맞게, [RRGGBBAA] 포맷으로 감싸준다.
    /// </summary>
    public static string ColorToHexUseLabel(this UnityEngine.Color color, string text, bool withAlpha = false)
    {
        StringBuilder builder = new StringBuilder();

        // Produces label markup like "[FF0000]text[-]" for red, where "[-]" ends the color. With
        // withAlpha the tag carries eight hex digits.
        builder.Append("[");
        builder.Append(color.ColorToHex(withAlpha));
        builder.Append("]");

        builder.Append(text);

        builder.Append("[-]");

        return builder.ToString();
    }

    /// <summary>
    /// 유니티 Color를 Hex 문자열로 바꿔준다. 참고로 유니티 컬러를 32로 바꾸면 기본 값이 byte로 지정되어있기 떄문에 255가 기본이다.
    /// </summary>
    public static string ColorToHex(this UnityEngine.Color color, bool withAlpha = false)
    {
        // The implicit conversion scales each 0..1 channel to a byte. Values outside the range are
        // clamped, so an HDR channel of 2.0 becomes FF.
        Color32 color32 = color;
        return Color32ToHex(color32, withAlpha);
    }

    /// <summary>
    /// 유니티 Color를 Hex 문자열로 바꿔준다. Alpha는 기본적으로 255이다
    /// </summary>
    public static string Color32ToHex(this UnityEngine.Color32 color, bool withAlpha = false)
    {
        StringBuilder builder = new StringBuilder(withAlpha ? 8 : 6);

        // "X2" gives two uppercase hex digits per channel, so 10 becomes "0A" and each result has
        // a fixed width of 6 or 8 characters.
        builder.Append(color.r.ToString("X2"));
        builder.Append(color.g.ToString("X2"));
        builder.Append(color.b.ToString("X2"));

        if (withAlpha)
        {
            builder.Append(color.a.ToString("X2"));
        }

        return builder.ToString();
    }

    /// <summary>
    /// Hex 문자열을 유니티Color로 바꿔준다. Alpha는 기본적으로 255이다.
    /// </summary>
    public static UnityEngine.Color HexToColor(this string str)
    {
        int value = 0;
        // Only exactly six characters are accepted. "#336699" or an eight-digit RRGGBBAA string
        // falls through to white, as does non-hex text.
        if (str != null && str.Length == 6)
        {
            if (int.TryParse(str, NumberStyles.HexNumber, null, out value))
            {
                // For "336699" the parsed value is 0x336699, so r=0x33, g=0x66, b=0x99 after
                // shifting out each byte.
                byte r = (byte)((value >> 16) & 0xFF);
                byte g = (byte)((value >> 8) & 0xFF);
                byte b = (byte)((value) & 0xFF);
                
                return new Color32(r, g, b, 255);
            }
        }

        return Color.white;
    }

    /// <summary>
    /// R,G,B 형식의 문자열을 유니티Color(A는 255로 고정)로 바꿔준다. (단, R,G,B는 각각0~255)
    /// </summary>
    public static UnityEngine.Color RgbToColor(this string str)
    {
        // "0" is treated like empty and gives white rather than black.
        if (str.IsNullOrEmtpyOrZero())
            return Color.white;

        var sp = str.Split(',');
        if (sp.Length != 3)
        {
            Debug.LogError("color mismatch!! (R,G,B)");
            return Color.white;
        }

        // Each part goes through ParseByte, which also accepts surrounding spaces, so "255, 128,
        // 0" works. A bad part such as "300" becomes 0 instead of failing the whole color.
        return new Color32(sp[0].ParseByte(), sp[1].ParseByte(), sp[2].ParseByte(), 255);
    }

    /// <summary>
    /// R,G,B,A 형식의 문자열을 유니티Color로 바꿔준다. (단, R,G,B,A는 각각0~255)
    /// </summary>
    public static UnityEngine.Color RgbaToColor(this string str)
    {
        if (str.IsNullOrEmtpyOrZero())
            return Color.white;

        var sp = str.Split(',');
        // Needs exactly four parts. Three-part RGB text logs an error here instead of defaulting
        // alpha.
        if (sp.Length != 4)
        {
            Debug.LogError("color mismatch!! (R,G,B,A)");
            return Color.white;
        }

        return new Color32(sp[0].ParseByte(), sp[1].ParseByte(), sp[2].ParseByte(), sp[3].ParseByte());
    }

    public static bool IsNullOrEmtpyOrZero(this string str)
    {
        return string.IsNullOrEmpty(str) || str == "0";
    }
    
    public static bool ToBool(this string str)
    {
        // Only an uppercase 'T' as the first character counts. "True" and "T1" give true, while
        // "true" and "1" give false.
        return (string.IsNullOrEmpty(str) == false) && (str[0] == 'T');
    }

    public static bool ToBoolIgnoreCase(this string str)
    {
        return (string.IsNullOrEmpty(str) == false) && (str[0] == 'T' || str[0] == 't');
    }

    public static bool TryToEnum<T>(this string str, bool ignoreCase, ref T result)
    {
        try
        {
            // The text is uppercased before parsing. With ignoreCase false, only enum names
            // written fully in uppercase can match. Numeric text such as "3" is also accepted by
            // Enum.Parse. Any exception, including one from a null string, yields false and leaves
            // result unchanged.
            result = (T)Enum.Parse(typeof(T), str.ToUpper(), ignoreCase);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static void Clear(this StringBuilder sb)
    {
        // Resets the content but keeps the allocated capacity, so the builder can be reused
        // without new allocations.
        sb.Length = 0;
    }

    public static int GetLineCount(this string str)
    {
        // Counts line breaks and adds one, so a text with no newline gives 1.
        return (str.Length - str.Replace(Environment.NewLine, string.Empty).Length) / Environment.NewLine.Length + 1;
    }

    public static string GetLower(this string str)
    {
        if (str == null)
            return null;

        for (int i = 0; i < str.Length; ++i)
        {
            // Returns the original instance when it has no uppercase characters, so no new string
            // is allocated. Otherwise the conversion uses invariant rules, independent of the
            // device culture.
            if (char.IsUpper(str, i))
                return str.ToLowerInvariant();
        }
        return str;
    }

    public static string GetUpper(this string str)
    {
        if (str == null)
            return null;

        for (int i = 0; i < str.Length; ++i)
        {
            // Same approach as GetLower: the input is returned as-is unless a lowercase character
            // is found.
            if (char.IsLower(str, i))
                return str.ToUpperInvariant();
        }

        return str;
    }    
}
