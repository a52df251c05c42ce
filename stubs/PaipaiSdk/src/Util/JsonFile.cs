// Stand-in for the Paipai open-platform SDK (Open.Paipai.Util): JSON files and picture files of the local store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Open.Paipai.Util
{
    /// <summary>
    /// Reads and writes the store's JSON files (UTF-8) and picture files.
    /// </summary>
    internal static class JsonFile
    {
        /// <summary>
        /// The object in a JSON file, or null when the file is not there.
        /// </summary>
        public static T Read<T>(string path) where T : class
        {
            if (!File.Exists(path))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path, Encoding.UTF8));
        }

        /// <summary>
        /// Writes an object as indented JSON, creating the folder when needed.
        /// </summary>
        public static void Write(string path, object value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(value, Formatting.Indented), new UTF8Encoding(false));
        }

        /// <summary>
        /// The objects of every JSON file in a folder, ordered by file name; none when the folder
        /// is not there.
        /// </summary>
        public static List<T> ReadAll<T>(string folder) where T : class
        {
            List<T> list = new List<T>();
            if (!Directory.Exists(folder))
            {
                return list;
            }
            string[] files = Directory.GetFiles(folder, "*.json");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                T value = Read<T>(file);
                if (value != null)
                {
                    list.Add(value);
                }
            }
            return list;
        }

        /// <summary>
        /// Writes picture bytes, creating the folder when needed.
        /// </summary>
        public static void WriteBytes(string path, byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }

        /// <summary>
        /// True when the text can be a file name in the store (no folder part, nothing a file
        /// address would cut).
        /// </summary>
        public static bool IsSafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name.IndexOfAny(new char[] { '/', '\\', '#', '%', '?' }) < 0;
        }

        /// <summary>
        /// The name with every character that IsSafeName refuses replaced by '_'.
        /// </summary>
        public static string SafeName(string name)
        {
            if (string.IsNullOrEmpty(name) || name == "." || name == "..")
            {
                return "_";
            }
            char[] chars = name.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(Path.GetInvalidFileNameChars(), chars[i]) >= 0 || "/\\#%?".IndexOf(chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// The file:// address of a file in the store; the stand-in's picture links point there.
        /// </summary>
        public static string UrlOf(string path)
        {
            return new Uri(Path.GetFullPath(path)).AbsoluteUri;
        }
    }
}
