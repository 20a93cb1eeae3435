/*
 * Shared enums and delegates for the HTML text engine: log levels, pool and reader callbacks, text
 * decoration, text effect, font style and alignment.
 */
namespace HTMLEngine
{
    public enum HtLogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    internal delegate void ObjectPoolHandler(PoolableObject obj);
}

namespace HTMLEngine.Core
{
    [System.Flags]
    internal enum DrawTextDeco
    {
        None = 0,
        Underline = 1,
        Strike = 2
    }

    public enum DrawTextEffect
    {
        None,
        Shadow,
        Outline
    }

    /// <summary>
    /// Flag values are powers of two, so styles combine with bitwise OR; Bold | Italic equals 3.
    /// </summary>
    [System.Flags]
    internal enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strike = 8
    }

    internal delegate bool ReaderDelegate(Reader reader);

    internal enum TextAlign
    {
        Left,
        Right,
        Center,
        Justify
    }

    internal enum VertAlign
    {
        Top,
        Middle,
        Bottom
    }
}
