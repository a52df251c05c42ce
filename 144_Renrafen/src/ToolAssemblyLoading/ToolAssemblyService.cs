using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace ToolAssemblyLoading
{
    /// <summary>
    /// 工具程序集加载服务：插件工具安装在 程序目录/Tools/工具编码/ 下，先加载它依赖的工具（Tool_rel），
    /// 再加载该目录下的全部程序集并把其中的注册器加入容器，每个工具只加载一次
    /// </summary>
    internal class ToolAssemblyService : ToolAssemblies.IToolAssemblyService, IServiceBase
    {
        private readonly Dictionary<string, IList<Assembly>> loadedTools = new Dictionary<string, IList<Assembly>>(StringComparer.OrdinalIgnoreCase);

        private readonly App.Contracts.Tools.IRelatedToolDao relatedToolDao;

        public ToolAssemblyService(App.Contracts.Tools.IRelatedToolDao relatedToolDao)
        {
            this.relatedToolDao = relatedToolDao;
        }

        public bool IsLoaded(string toolId)
        {
            if (string.IsNullOrEmpty(toolId))
            {
                return false;
            }
            lock (loadedTools)
            {
                return loadedTools.ContainsKey(toolId);
            }
        }

        /// <summary>
        /// The tool's assemblies in file-name order; an empty list when the tool is not installed.
        /// A file that is no assembly or does not load is logged and left out.
        /// </summary>
        public IList<Assembly> GetToolAsemblys(string toolId)
        {
            if (string.IsNullOrEmpty(toolId))
            {
                return new List<Assembly>();
            }
            lock (loadedTools)
            {
                IList<Assembly> assemblies;
                if (loadedTools.TryGetValue(toolId, out assemblies))
                {
                    return assemblies;
                }

                // A tool's assemblies reference those of the tools it depends on, which are installed
                // in their own folders: loaded first, they are found by name.
                foreach (Renrafen.ToolBox.DbEntity.Tool_rel rel in relatedToolDao.GetRelTools(toolId))
                {
                    GetToolAsemblys(rel.Reltoolcode);
                }

                assemblies = new List<Assembly>();
                string toolPath = Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tools"), toolId);
                if (!Directory.Exists(toolPath))
                {
                    return assemblies;
                }

                string[] files = Directory.GetFiles(toolPath, "*.dll");
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string file in files)
                {
                    try
                    {
                        assemblies.Add(Assembly.LoadFrom(file));
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("加载工具程序集失败：" + file, ex);
                    }
                }
                loadedTools[toolId] = assemblies;
                // A tool downloaded while the program runs was not in the container built at the start.
                ObjectGetter.AddRegisters(Renrafen.Program.GetRegisters(assemblies));
                return assemblies;
            }
        }
    }
}
