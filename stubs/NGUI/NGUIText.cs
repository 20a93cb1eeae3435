// Stand-in for NGUI's NGUIText: text alignment and the markup it strips when measuring.
using System.Text.RegularExpressions;

public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }

    /// <summary>The vertical glyph offset chosen per language (set by the client's font reload).</summary>
    public static int FontAlignY = 0;

    static readonly Regex sMarkup = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?sub|/?sup|url=[^\]]*|/url)\]");

    public static string StripSymbols(string text)
    {
        return string.IsNullOrEmpty(text) ? text : sMarkup.Replace(text, string.Empty);
    }
}
