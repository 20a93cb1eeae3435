// Stand-in for the game's servers: the design tables that the game server reads as the client does
// (the client's shipped Resources/Patch/Table/<name>.json: its columns, the rows' values in one flat
// list, strings as indexes into the string pool), looked up by a key column.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace M2Servers
{
    public static class DesignTables
    {
        /// <summary>The client's Resources folder (the one the patch is built from).</summary>
        public static string Resources = InfoServer.DefaultResourcesFolder;

        /// <summary>
        /// The rows of a table, each value by column name (int or string); read once.
        /// </summary>
        public static List<Dictionary<string, object>> Rows(string table)
        {
            string file = Path.Combine(Resources, "Patch", "Table", table + ".json");
            List<Dictionary<string, object>> rows;
            lock (sRows)
                if (sRows.TryGetValue(file, out rows))
                    return rows;
            rows = new List<Dictionary<string, object>>();
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                JsonElement root = doc.RootElement;
                var columns = root.GetProperty("columns").EnumerateArray().ToList();
                var pool = root.GetProperty("stringPool").GetProperty("mPool").EnumerateArray().Select(s => s.GetString()).ToList();
                var data = root.GetProperty("data").EnumerateArray().Select(v => v.GetInt32()).ToList();
                for (int at = 0; at + columns.Count <= data.Count; at += columns.Count)
                {
                    var row = new Dictionary<string, object>();
                    for (int i = 0; i < columns.Count; i++)
                        row[columns[i].GetProperty("name").GetString()] = columns[i].GetProperty("type").GetInt32() == 1 ? data[at + i] : pool[data[at + i]];
                    rows.Add(row);
                }
            }
            lock (sRows)
                sRows[file] = rows;
            return rows;
        }

        static readonly Dictionary<string, List<Dictionary<string, object>>> sRows = new Dictionary<string, List<Dictionary<string, object>>>();

        /// <summary>
        /// The row whose key column holds the key, or null.
        /// </summary>
        public static Dictionary<string, object> Row(string table, string keyColumn, object key)
        {
            return Rows(table).FirstOrDefault(row => Equals(row[keyColumn], key));
        }

        /// <summary>An int column of the row (0 when the row or the column is missing).</summary>
        public static int Int(string table, string keyColumn, object key, string column)
        {
            var row = Row(table, keyColumn, key);
            object value;
            return row != null && row.TryGetValue(column, out value) && value is int ? (int)value : 0;
        }
    }
}
