/*
 * Supplies the program directory, a cached settings lookup and the main database connection
 * string. LoadConfig reads the settings XML once, under lockObj, into a case-insensitive
 * dictionary, and GetConfig answers from that cache. Assigning ConfigFilePath drops the cache, so
 * the next GetConfig reloads from the new path. Cache keys are section, group and key joined by
 * MakeKey, so loading and lookup must both build their keys through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 程序配置：程序目录、设置文件（程序目录下的AppConfig.xml）和主数据库
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// 设置文件名
        /// </summary>
        public const string ConfigFileName = "AppConfig.xml";

        /// <summary>
        /// Guards configFilePath and configDic; both the setter and LoadConfig take it.
        /// </summary>
        private static object lockObj = new object();
        private static string configFilePath = null;
        /// <summary>
        /// Null means not loaded yet. Once loaded, even from a missing file, it stays until
        /// ConfigFilePath is assigned.
        /// </summary>
        private static Dictionary<string, string> configDic = null;

        /// <summary>
        /// 程序所在目录，以目录分隔符结尾
        /// </summary>
        public static string CurrentDomainDirectory
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Both separators are accepted, so a base directory already ending in '/' does not
                // get a second separator.
                if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()) && !dir.EndsWith("/"))
                {
                    dir = dir + Path.DirectorySeparatorChar;
                }
                return dir;
            }
        }

        /// <summary>
        /// 设置文件的路径；默认是程序目录下的AppConfig.xml，改变后下次读取时重新加载
        /// </summary>
        public static string ConfigFilePath
        {
            get
            {
                // A null field gives the default path, so assigning null goes back to
                // AppConfig.xml beside the program.
                return configFilePath ?? Path.Combine(CurrentDomainDirectory, ConfigFileName);
            }
            set
            {
                lock (lockObj)
                {
                    configFilePath = value;
                    // Even assigning the same path forces a reload on the next GetConfig.
                    configDic = null;
                }
            }
        }

        /// <summary>
        /// 读取设置值：先找 节/组/键 的三级设置；没有时找 节/键 的两级设置
        /// （这时第二个参数是键，第三个参数是调用者的默认值，设置文件中写有它们的值）
        /// </summary>
        /// <param name="section">节，如"AppConfig"</param>
        /// <param name="group">组，如"Domain"（两级设置时是键）</param>
        /// <param name="key">键，如"Sop"</param>
        /// <returns>设置值；都没有时返回null</returns>
        public static string GetConfig(string section, string group, string key)
        {
            Dictionary<string, string> dic = LoadConfig();
            string value;
            // The three-level entry is tried first: ("AppConfig", "Domain", "Sop") looks up
            // "AppConfig\nDomain\nSop".
            if (dic.TryGetValue(MakeKey(section, group, key), out value))
            {
                return value;
            }
            // The fallback treats group as the key and ignores key: ("AppConfig", "Timeout", "30")
            // looks up "AppConfig\n\nTimeout", and "30" is never returned.
            if (dic.TryGetValue(MakeKey(section, null, group), out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// 主数据库的类型
        /// </summary>
        public static DbTypeEnum DbType
        {
            // Always SQLite, whatever the settings file says.
            get { return DbTypeEnum.Sqlite; }
        }

        /// <summary>
        /// 主数据库的连接字符串：程序目录下DB文件夹中的nsdata.sdf（一个SQLite数据库文件）
        /// </summary>
        public static string SqlServerCe_Conn
        {
            get
            {
                string dbDir = Path.Combine(CurrentDomainDirectory, "DB");
                // SQLite creates a missing database file but not its folder.
                Directory.CreateDirectory(dbDir);
                // Gives "Data Source=" followed by the full path of nsdata.sdf inside the DB
                // folder.
                return "Data Source=" + Path.Combine(dbDir, "nsdata.sdf");
            }
        }

        private static string MakeKey(string section, string group, string key)
        {
            // Null parts become empty, so ("S", null, "K") gives "S\n\nK", the same key as a group
            // named "".
            return (section ?? string.Empty) + "\n" + (group ?? string.Empty) + "\n" + (key ?? string.Empty);
        }

        /// <summary>
        /// 读入设置文件：&lt;section name=".."&gt;&lt;group name=".."&gt;&lt;add key=".." value=".."/&gt;，
        /// 两级设置的&lt;add&gt;直接写在&lt;section&gt;中
        /// </summary>
        private static Dictionary<string, string> LoadConfig()
        {
            lock (lockObj)
            {
                if (configDic != null)
                {
                    return configDic;
                }
                // OrdinalIgnoreCase makes section, group and key names case-insensitive in
                // GetConfig.
                Dictionary<string, string> dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string path = ConfigFilePath;
                // A missing file still caches an empty dictionary, so a file created later is read
                // only after ConfigFilePath is assigned again.
                if (File.Exists(path))
                {
                    XmlDocument doc = new XmlDocument();
                    // If the XML cannot be loaded, the exception reaches GetConfig's caller and
                    // configDic stays null, so the next call tries again.
                    doc.Load(path);
                    foreach (XmlElement sectionNode in doc.DocumentElement.SelectNodes("section"))
                    {
                        foreach (XmlElement addNode in sectionNode.SelectNodes("add"))
                        {
                            // Later duplicates overwrite earlier ones, and a missing attribute
                            // reads as "".
                            dic[MakeKey(sectionNode.GetAttribute("name"), null, addNode.GetAttribute("key"))] = addNode.GetAttribute("value");
                        }
                        foreach (XmlElement groupNode in sectionNode.SelectNodes("group"))
                        {
                            foreach (XmlElement addNode in groupNode.SelectNodes("add"))
                            {
                                dic[MakeKey(sectionNode.GetAttribute("name"), groupNode.GetAttribute("name"), addNode.GetAttribute("key"))] = addNode.GetAttribute("value");
                            }
                        }
                    }
                }
                // Assigned only after the whole file is parsed, so no caller sees a half-filled
                // cache.
                configDic = dic;
                return configDic;
            }
        }
    }
}
