// Stand-in for the Zcm (招财猫) picture-space SDK (Open.Zcm): the picture folders of the signed-in space.
using System;
using System.Collections.Generic;
using System.IO;
using StandIn;

namespace Open.Zcm
{
    /// <summary>
    /// A picture folder: the text to show (indented by depth) and its path from the root ("/a/b").
    /// </summary>
    public class Dir
    {
        public string ShowText { get; set; }

        public string FullPath { get; set; }
    }

    /// <summary>
    /// The picture space is a local store folder (appSettings key "ZcmStore", default "ZcmStore"
    /// beside the program); its sub-folders are the space's picture folders, made, renamed and
    /// removed as ordinary folders. Without the store folder the space is not signed in.
    /// </summary>
    public static class ZcmService
    {
        public const string SettingKey = "ZcmStore";

        private static string folder;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        /// <summary>
        /// Every picture folder, parents before their children; null when the space is not signed
        /// in (no store folder).
        /// </summary>
        public static IList<Dir> GetPicDirs()
        {
            if (!Directory.Exists(Folder))
            {
                return null;
            }
            List<Dir> dirs = new List<Dir>();
            AddDirs(dirs, Folder, "/", 0);
            return dirs;
        }

        private static void AddDirs(List<Dir> dirs, string path, string fullPath, int depth)
        {
            string[] children = Directory.GetDirectories(path);
            Array.Sort(children, StringComparer.Ordinal);
            foreach (string child in children)
            {
                string name = Path.GetFileName(child);
                Dir dir = new Dir();
                dir.ShowText = new string(' ', depth * 2) + name;
                dir.FullPath = fullPath + name;
                dirs.Add(dir);
                AddDirs(dirs, child, dir.FullPath + "/", depth + 1);
            }
        }
    }
}
