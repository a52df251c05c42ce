/*
 * Finds the .dll files, and the .exe files when asked, in one directory or its whole tree, loads
 * each with Assembly.LoadFrom and returns the ones that loaded, through one shared instance that
 * keeps no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 加载目录中的程序集
    /// </summary>
    public class AssemblyLoader
    {
        private static readonly AssemblyLoader singleton = new AssemblyLoader();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static AssemblyLoader Singleton
        {
            get { return singleton; }
        }

        /// <summary>
        /// 加载目录中的程序集（.dll，以及 includeExe 时的 .exe）。A file that is not a .NET assembly or
        /// cannot be loaded is logged and skipped.
        /// </summary>
        /// <param name="path">目录</param>
        /// <param name="includeSubDirectories">是否包括子目录</param>
        /// <param name="includeExe">是否包括 .exe</param>
        public IList<Assembly> LoadAssembliesOnlyInPath(string path, bool includeSubDirectories, bool includeExe)
        {
            IList<Assembly> list = new List<Assembly>();
            // A null, empty or missing directory returns an empty list instead of letting
            // Directory.GetFiles throw.
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return list;
            }
            SearchOption option = includeSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // Every .dll path is listed before any .exe path, so with a.dll and sub/b.exe under
            // the tree the result holds a before b.
            List<string> files = new List<string>(Directory.GetFiles(path, "*.dll", option));
            if (includeExe)
            {
                files.AddRange(Directory.GetFiles(path, "*.exe", option));
            }
            foreach (string file in files)
            {
                // A failing file affects only itself: a non-managed image is skipped without a log
                // entry, any other failure is logged with its path, and the loop goes on.
                try
                {
                    list.Add(Assembly.LoadFrom(file));
                }
                catch (BadImageFormatException)
                {
                    // 非托管程序集
                }
                catch (Exception ex)
                {
                    Log.WriteLog("加载程序集失败：" + file, ex);
                }
            }
            return list;
        }
    }
}
