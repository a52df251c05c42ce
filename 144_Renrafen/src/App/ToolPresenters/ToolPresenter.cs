/*
 * Creates tool views and snatcher instances by reflection from the assemblies that the assembly
 * service returns for a tool code. In both public lookups the assemblies are tried in list order,
 * and the first one that yields a result wins. A type qualifies only when its immediate base type
 * is exactly ToolViewBase or BaseSnatcher. It is built through its parameterless constructor. When
 * an assembly's types fail to load, the errors are logged and that assembly counts as yielding
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Renrafen.ToolBox.Tool.CloudSnatch;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Common;

namespace App.ToolPresenters
{
    class ToolPresenter : Presenters.ToolView.IToolViewPresenter, IPresenterBase
    {
        ToolAssemblies.IToolAssemblyService assemblyService;

        public ToolPresenter(ToolAssemblies.IToolAssemblyService service)
        {
            assemblyService = null;
            assemblyService = service;
        }

        public bool IsLoaded(string toolCode)
        {
            return assemblyService.IsLoaded(toolCode);
        }

        public Renrafen.ToolBox.Tool.ToolViewBase GetToolView(string toolCode)
        {
            Renrafen.ToolBox.Tool.ToolViewBase toolView = null;

            IList<Assembly> assemblies = assemblyService.GetToolAsemblys(toolCode);

            // A null or empty assembly list yields a null view.
            if (assemblies == null || assemblies.Count <= 0) { return toolView; }

            for (int i = 0; i < assemblies.Count; i++)
            {
                toolView = CreateToolView(assemblies[i]);

                // Stops at the first assembly that produces a view; later assemblies are not
                // inspected.
                if (toolView != null) { break; }
            }

            return toolView;
        }

        public IList<BaseSnatcher> GetBaseSnatcherList(string toolCode)
        {
            // The result is never null: it is this empty list, or the list from the last assembly
            // inspected.
            IList<BaseSnatcher> snatchers = new List<BaseSnatcher>();

            IList<Assembly> assemblies = assemblyService.GetToolAsemblys(toolCode);

            if (assemblies == null || assemblies.Count <= 0)
            {
                return snatchers;
            }

            for (int i = 0; i < assemblies.Count; i++)
            {
                // Each assembly's list replaces the previous one rather than adding to it; with
                // assemblies holding 0, 2 and 1 snatchers, the result is the second one's two
                // snatchers.
                snatchers = CreateSnatchers(assemblies[i]);

                if (snatchers != null && snatchers.Count > 0)
                {
                    break;
                }
            }

            return snatchers;
        }

        private IList<BaseSnatcher> CreateSnatchers(Assembly assembly)
        {
            IList<BaseSnatcher> snatchers = new List<BaseSnatcher>();
            BaseSnatcher snatcher = null;

            try
            {
                Type[] types = assembly.GetTypes();

                for (int i = 0; i < types.Length; i++)
                {
                    Type baseType = types[i].BaseType;

                    // An exact match skips classes that derive from a subclass of BaseSnatcher.
                    if (baseType == typeof(BaseSnatcher))
                    {
                        snatcher = Activator.CreateInstance(types[i]) as BaseSnatcher;

                        snatchers.Add(snatcher);
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                // GetTypes throws before any snatcher is added, so a load failure returns an empty
                // list after the loader errors are logged one by one.
                if (ex.LoaderExceptions != null)
                {
                    for (int i = 0; i < ex.LoaderExceptions.Length; i++)
                    {
                        Log.WriteLog(ex.LoaderExceptions[i]);
                    }
                }
                else
                {
                    Log.WriteLog(ex);
                }
            }

            return snatchers;
        }

        private ToolViewBase CreateToolView(Assembly assembly)
        {
            ToolViewBase toolView = null;

            try
            {
                Type[] types = assembly.GetTypes();

                for (int i = 0; i < types.Length; i++)
                {
                    Type baseType = types[i].BaseType;

                    // Only the first matching type in GetTypes order is instantiated; any further
                    // view types in the same assembly are ignored.
                    if (baseType == typeof(ToolViewBase))
                    {
                        toolView = Activator.CreateInstance(types[i]) as ToolViewBase;
                        break;
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                if (ex.LoaderExceptions != null)
                {
                    for (int i = 0; i < ex.LoaderExceptions.Length; i++)
                    {
                        Log.WriteLog(ex.LoaderExceptions[i]);
                    }
                }
                else
                {
                    Log.WriteLog(ex);
                }
            }

            return toolView;
        }
    }
}
