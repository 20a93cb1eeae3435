// Stand-in for the SimpleJSON plug-in: a JSON tree (JSONNode, JSONClass, JSONArray, JSONData) that
// parses with System.Text.Json and writes JSON text. Values keep their text, so AsInt and the
// other readers parse them back; a key that is absent reads as a node equal to null.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        /// <summary>
        /// Setting a key is ignored on any node that is not a JSONClass, including the node an
        /// absent key returns. So node["a"]["b"] = x stores nothing when "a" is missing. In
        /// SimpleJSON, the node for a missing key creates the object and adds it to its parent when
        /// something is assigned through it.
        /// </summary>
        public virtual JSONNode this[string aKey] { get { return new JSONMissing(); } set { } }

        public virtual JSONNode this[int aIndex] { get { return new JSONMissing(); } }

        public virtual int Count { get { return 0; } }

        public virtual string Value { get { return ""; } }

        public int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : (int)AsDouble; } }

        public long AsLong { get { long v; return long.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : (long)AsDouble; } }

        public float AsFloat { get { return (float)AsDouble; } }

        public double AsDouble { get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; } }

        public bool AsBool
        {
            get
            {
                bool v;
                if (bool.TryParse(Value, out v)) return v;
                return !string.IsNullOrEmpty(Value) && Value != "0" && Value != "null";
            }
        }

        public virtual JSONArray AsArray { get { return this as JSONArray; } }

        public virtual JSONClass AsObject { get { return this as JSONClass; } }

        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        internal virtual void Write(StringBuilder sb) { sb.Append("null"); }

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append(JsonSerializer.Serialize(s ?? "", Options));
        }

        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static implicit operator JSONNode(string s) { return new JSONData(s); }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

        static bool IsNull(object o) { return o is null || o is JSONMissing; }

        public static bool operator ==(JSONNode a, object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            if (b is string) return a.Value == (string)b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b) { return !(a == b); }

        public override bool Equals(object obj) { return this == obj; }

        public override int GetHashCode() { return base.GetHashCode(); }
    }

    // What an absent key or index reads as: equal to null, its Value null, its containers empty.
    internal class JSONMissing : JSONNode
    {
        public override string Value { get { return null; } }

        public override JSONArray AsArray { get { return new JSONArray(); } }

        public override JSONClass AsObject { get { return new JSONClass(); } }
    }

    public class JSONData : JSONNode
    {
        readonly string mData;

        public JSONData(string aData) { mData = aData; }

        public override string Value { get { return mData; } }

        internal override void Write(StringBuilder sb) { WriteString(sb, mData); }
    }

    public class JSONArray : JSONNode, IEnumerable<JSONNode>
    {
        readonly List<JSONNode> mList = new List<JSONNode>();

        public override JSONNode this[int aIndex]
        {
            get { return aIndex >= 0 && aIndex < mList.Count ? mList[aIndex] : new JSONMissing(); }
        }

        public override int Count { get { return mList.Count; } }

        public void Add(JSONNode aItem) { mList.Add(aItem); }

        public IEnumerator<JSONNode> GetEnumerator() { return mList.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < mList.Count; i++)
            {
                if (i > 0) sb.Append(',');
                mList[i].Write(sb);
            }
            sb.Append(']');
        }
    }

    public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
    {
        // Members keep the order they were read or added in.
        readonly OrderedDictionary<string, JSONNode> mDict = new OrderedDictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            get { JSONNode v; return mDict.TryGetValue(aKey, out v) ? v : new JSONMissing(); }
            set { mDict[aKey] = value; }
        }

        public override JSONNode this[int aIndex]
        {
            get { return aIndex >= 0 && aIndex < mDict.Count ? mDict.GetAt(aIndex).Value : new JSONMissing(); }
        }

        public override int Count { get { return mDict.Count; } }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator() { return mDict.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            bool first = true;
            foreach (var kv in mDict)
            {
                if (!first) sb.Append(',');
                first = false;
                WriteString(sb, kv.Key);
                sb.Append(':');
                kv.Value.Write(sb);
            }
            sb.Append('}');
        }
    }

    public static class JSON
    {
        /// <summary>
        /// Parses JSON text; numbers, true, false and null keep their text as the node's Value.
        /// Empty text gives null; malformed text throws.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON)) return null;
            var options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (JsonDocument doc = JsonDocument.Parse(aJSON, options))
            {
                return Convert(doc.RootElement);
            }
        }

        static JSONNode Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var obj = new JSONClass();
                    foreach (JsonProperty p in e.EnumerateObject())
                        obj[p.Name] = Convert(p.Value);
                    return obj;
                case JsonValueKind.Array:
                    var arr = new JSONArray();
                    foreach (JsonElement item in e.EnumerateArray())
                        arr.Add(Convert(item));
                    return arr;
                case JsonValueKind.String:
                    return new JSONData(e.GetString());
                default:
                    return new JSONData(e.GetRawText());
            }
        }
    }
}
