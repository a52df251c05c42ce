// Shared by the platform SDK stand-ins under stubs/ (compiled into each of them): the local store
// folder named by an appSettings key, and its JSON and picture files.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace StandIn
{
    /// <summary>
    /// The files of a stand-in's local store: JSON records (UTF-8, indented) and pictures.
    /// </summary>
    internal static class StoreFiles
    {
        /// <summary>
        /// Every read and write of a store runs under this lock.
        /// </summary>
        public static readonly object SyncRoot = new object();

        /// <summary>
        /// The store folder: the appSettings value of settingKey (a relative path is taken from
        /// the program folder), or the folder named settingKey beside the program.
        /// </summary>
        public static string DefaultFolder(string settingKey)
        {
            string setting = null;
            try
            {
                // Under some hosts (an xunit run under Mono) AppSettings comes back null.
                NameValueCollection settings = ConfigurationManager.AppSettings;
                setting = settings == null ? null : settings[settingKey];
            }
            catch (ConfigurationErrorsException)
            {
                setting = null;
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(setting) ? settingKey : setting);
        }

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
        /// Writes an object as JSON, creating the folder when needed.
        /// </summary>
        public static void Write(string path, object value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(value, Formatting.Indented), new UTF8Encoding(false));
        }

        /// <summary>
        /// The objects of every JSON file in a folder, ordered by file name.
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
        /// The next free number in a folder whose files are named by number (1 for an empty one).
        /// </summary>
        public static long NextId(string folder)
        {
            long max = 0;
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    long id;
                    if (long.TryParse(Path.GetFileNameWithoutExtension(file), out id) && id > max)
                    {
                        max = id;
                    }
                }
            }
            return max + 1;
        }

        /// <summary>
        /// Copies a picture into the folder under the next free number (keeping its extension)
        /// and answers the copy's file address.
        /// </summary>
        public static string SavePicture(string folder, string fileName, byte[] data)
        {
            string path = Path.Combine(folder, NextId(folder) + Path.GetExtension(fileName ?? string.Empty));
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(path, data);
            return new Uri(Path.GetFullPath(path)).AbsoluteUri;
        }

        /// <summary>
        /// True when the text can be a file name in the store (no folder part).
        /// </summary>
        public static bool IsSafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name.IndexOfAny(new char[] { '/', '\\' }) < 0;
        }
    }
}
