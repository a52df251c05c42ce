// Stand-in for the Paipai open-platform SDK (Open.Paipai): the local store folder that the stand-in client reads and writes.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;

namespace Open.Paipai
{
    /// <summary>
    /// The folder that stands in for the Paipai platform. Its place comes from the appSettings key
    /// "PaipaiStore" of the program's config file (a relative path is taken from the program
    /// folder); without it the folder is "PaipaiStore" beside the program. A caller may also set
    /// Folder directly.
    /// </summary>
    public static class PaipaiStore
    {
        /// <summary>
        /// The appSettings key that names the store folder.
        /// </summary>
        public const string SettingKey = "PaipaiStore";

        private static string folder = null;

        /// <summary>
        /// Every read and write of the store runs under this lock, so calls from several threads
        /// see each other's changes whole.
        /// </summary>
        internal static readonly object SyncRoot = new object();

        /// <summary>
        /// The store folder.
        /// </summary>
        public static string Folder
        {
            get
            {
                if (string.IsNullOrEmpty(folder))
                {
                    string setting = null;
                    try
                    {
                        // Under some hosts (an xunit run under Mono) AppSettings comes back null.
                        NameValueCollection settings = ConfigurationManager.AppSettings;
                        setting = settings == null ? null : settings[SettingKey];
                    }
                    catch (ConfigurationErrorsException)
                    {
                        setting = null;
                    }
                    if (string.IsNullOrEmpty(setting))
                    {
                        setting = "PaipaiStore";
                    }
                    folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setting);
                }
                return folder;
            }
            set
            {
                folder = value;
            }
        }

        /// <summary>
        /// The full path of a file or folder inside the store.
        /// </summary>
        internal static string PathOf(params string[] parts)
        {
            string path = Folder;
            foreach (string part in parts)
            {
                path = Path.Combine(path, part);
            }
            return path;
        }
    }
}
