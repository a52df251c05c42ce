// Stand-in for the maker's own server: its data files (JSON, read and written whole), where the
// services keep what callers save so that a later request reads it back.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// JSON files of the data folder. Dates stay text as written ("yyyy-MM-ddTHH:mm:ss");
    /// callers take Lock around a read-change-write.
    /// </summary>
    public static class DataFile
    {
        public static readonly object Lock = new object();

        /// <summary>
        /// The file's content, or null when there is no such file.
        /// </summary>
        public static JToken Load(string folder, string name)
        {
            string file = Path.Combine(folder, name);
            if (!File.Exists(file))
            {
                return null;
            }
            using (JsonTextReader reader = new JsonTextReader(new StreamReader(file, Encoding.UTF8)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return JToken.Load(reader);
            }
        }

        /// <summary>
        /// The rows of a file that holds a list; an empty list when there is no such file.
        /// </summary>
        public static JArray LoadArray(string folder, string name)
        {
            JArray rows = Load(folder, name) as JArray;
            return rows ?? new JArray();
        }

        public static void Save(string folder, string name, JToken data)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name), data.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// The next free id of a list of rows (column "Id" unless named).
        /// </summary>
        public static int NextId(JArray rows, string key = "Id")
        {
            int maxId = 0;
            foreach (JObject row in rows)
            {
                maxId = Math.Max(maxId, (int)row[key]);
            }
            return maxId + 1;
        }

        /// <summary>
        /// A time as the callers send it ("yyyy-MM-dd HH:mm:ss", with or without "T" and
        /// milliseconds); DateTime.MinValue when empty or unreadable.
        /// </summary>
        public static DateTime ToTime(string text)
        {
            DateTime time;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : DateTime.MinValue;
        }
    }
}
