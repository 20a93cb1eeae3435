// Stand-in for NGUI's UILabel: a text widget that keeps its text, colours, font size and style,
// and measures the text (markup stripped, a half-em per narrow glyph, an em per wide one) for its
// printed size and its overflow resizing. Nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;

    public UIFont bitmapFont;
    public FontStyle fontStyle = FontStyle.Normal;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public Color effectColor = Color.black;
    public bool applyGradient = false;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public int maxLineCount = 0;

    // The project's own label switches: kept as set (only IgnoreMaxLine changes the measuring).
    public bool ForceShrink = false;
    public bool UseShrink = true;
    public bool overflowEllipsis = false;
    public bool IgnoreMaxLine = false;

    Vector2 mPrinted;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            mFontSize = value;
            ProcessText();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ProcessText();
        }
    }

    public Vector2 printedSize
    {
        get
        {
            ProcessText();
            return mPrinted;
        }
    }

    public override void SetDirty()
    {
        ProcessText();
    }

    /// <summary>
    /// Measures the text: ResizeFreely sizes the label to it, ResizeHeight wraps at the width and
    /// sizes the height, ShrinkContent scales it down to fit, ClampContent cuts the lines that
    /// don't fit.
    /// </summary>
    public void ProcessText()
    {
        string s = NGUIText.StripSymbols(mText);
        float lineHeight = mFontSize;
        bool wrap = mOverflow != Overflow.ResizeFreely;
        float maxWidth = 0f;
        int lines = 0;

        foreach (string line in s.Split('\n'))
        {
            float x = 0f;
            ++lines;
            foreach (char c in line)
            {
                float adv = Advance(c);
                if (wrap && x > 0f && x + adv > mWidth)
                {
                    maxWidth = Mathf.Max(maxWidth, x);
                    x = 0f;
                    ++lines;
                }
                x += adv;
            }
            maxWidth = Mathf.Max(maxWidth, x);
        }
        if (!IgnoreMaxLine && maxLineCount > 0 && lines > maxLineCount) lines = maxLineCount;
        float h = lines * lineHeight;

        switch (mOverflow)
        {
            case Overflow.ResizeFreely:
                mWidth = Mathf.CeilToInt(maxWidth);
                mHeight = Mathf.CeilToInt(Mathf.Max(h, mFontSize));
                mPrinted = new Vector2(maxWidth, h);
                break;
            case Overflow.ResizeHeight:
                mHeight = Mathf.CeilToInt(Mathf.Max(h, mFontSize));
                mPrinted = new Vector2(maxWidth, h);
                break;
            case Overflow.ShrinkContent:
                float scale = 1f;
                if (maxWidth > mWidth && maxWidth > 0f) scale = Mathf.Min(scale, mWidth / maxWidth);
                if (h > mHeight && h > 0f) scale = Mathf.Min(scale, mHeight / h);
                mPrinted = new Vector2(maxWidth * scale, h * scale);
                break;
            default:
                int fit = lineHeight > 0f ? Mathf.Max(1, Mathf.FloorToInt(mHeight / lineHeight)) : lines;
                mPrinted = new Vector2(Mathf.Min(maxWidth, mWidth), Mathf.Min(lines, fit) * lineHeight);
                break;
        }
    }

    float Advance(char c)
    {
        return c < 0x1100 ? mFontSize * 0.5f : mFontSize;
    }

    static readonly Regex sUrl = new Regex(@"\[url=([^\]]*)\]");

    /// <summary>
    /// The link under a world point: the label's links split its height evenly by line order, so a
    /// point inside the label picks the link of the line band it falls in.
    /// </summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        MatchCollection links = sUrl.Matches(mText);
        if (links.Count == 0) return null;
        Vector3 local = transform.InverseTransformPoint(worldPos);
        Vector3[] c = localCorners;
        if (local.x < c[0].x || local.x > c[2].x || local.y < c[0].y || local.y > c[2].y) return null;
        float t = mHeight > 0 ? (c[2].y - local.y) / mHeight : 0f;
        int index = Mathf.Clamp((int)(t * links.Count), 0, links.Count - 1);
        return links[index].Groups[1].Value;
    }
}
