// Stand-in for the NGUIHTML component of the HTMLEngine plug-in (its enums and delegates stay in
// the client, with the pooled object and reader types they name here): keeps the HTML and its
// settings, lays the text out in lines when the HTML is set (tags dropped, <br> breaks, lines
// wrapped at maxLineWidth) and reports the width; it draws nothing.
using System;
using System.Net;
using System.Text.RegularExpressions;
using UnityEngine;

namespace HTMLEngine
{
    public class PoolableObject
    {
    }
}

namespace HTMLEngine.Core
{
    public class Reader
    {
    }

    /// <summary>The layout of an HTML text in one font size.</summary>
    public class HtCompiler
    {
        static readonly Regex sBreak = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);
        static readonly Regex sTag = new Regex(@"<[^>]*>");

        int mWidth;

        /// <summary>
        /// Measures each line with glyphs half of fontSize wide (a full fontSize from the Hangul and
        /// CJK ranges on), wrapping at maxLineWidth; the widest line is the width.
        /// </summary>
        public void Compile(string html, int fontSize, int maxLineWidth)
        {
            mWidth = 0;
            string text = sBreak.Replace(html ?? "", "\n");
            text = WebUtility.HtmlDecode(sTag.Replace(text, ""));
            foreach (string line in text.Split('\n'))
            {
                float x = 0f;
                foreach (char c in line)
                {
                    float advance = c < 0x1100 ? fontSize * 0.5f : fontSize;
                    if (x > 0f && x + advance > maxLineWidth)
                    {
                        mWidth = Math.Max(mWidth, Mathf.CeilToInt(x));
                        x = 0f;
                    }
                    x += advance;
                }
                mWidth = Math.Max(mWidth, Mathf.CeilToInt(x));
            }
        }

        public int GetWidth() { return mWidth; }
    }
}

public class NGUIHTML : MonoBehaviour
{
    public UIFont defaultFont;
    public int fontSize;
    public int maxLineWidth = int.MaxValue;
    public int depth;
    public Transform contentsRoot;
    /// <summary>Called after each change of html, once it is laid out.</summary>
    public Action OnChanged;

    readonly HTMLEngine.Core.HtCompiler mCompiler = new HTMLEngine.Core.HtCompiler();
    string mHtml = "";
    Transform mTransform;

    public HTMLEngine.Core.HtCompiler Compiler { get { return mCompiler; } }

    public Transform CachedTransform
    {
        get
        {
            if (mTransform == null)
                mTransform = transform;
            return mTransform;
        }
    }

    public string html
    {
        get { return mHtml; }
        set
        {
            mHtml = value ?? "";
            mCompiler.Compile(mHtml, fontSize, maxLineWidth);
            if (OnChanged != null)
                OnChanged();
        }
    }
}
