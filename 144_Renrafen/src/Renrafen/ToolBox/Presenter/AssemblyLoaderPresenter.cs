/*
 * Builds a tool's UI view or its snatcher list by reflecting over the assemblies that the injected
 * service returns for a tool code. Both public lookups ask the service for the assemblies and then
 * try them in order, stopping at the first assembly that yields a result. The private helpers scan
 * an assembly's types for direct subclasses of ToolViewBase or BaseSnatcher and create them
 * through their parameterless constructors. Type-loading failures are logged instead of thrown, so
 * that assembly is treated as yielding nothing.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Reflection;
using Renrafen.ToolBox.Tool.CloudSnatch;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    class AssemblyLoaderPresenter:IAssemblyLoaderPresenter
    {
        /// <summary>
        /// Supplies the assembly lists for each tool code; set once in the constructor and used by
        /// every lookup.
        /// </summary>
        IAssemblyLoaderService service = null;

        public AssemblyLoaderPresenter(IAssemblyLoaderService service)
        {
            this.service = service;
        }

        public bool IsLoaded(string toolCode)
        {
            return service.IsLoaded(toolCode);
        }

        /// <summary>
        /// Returns null when the service has no assemblies for the code, or when none of them
        /// defines a view type.
        /// </summary>
        public ToolViewBase GetToolView(string toolCode)
        {
            ToolViewBase view = null;

            IList<Assembly> assemblyList = service.GetToolAsemblys(toolCode);

            if (assemblyList == null || assemblyList.Count <= 0)
            {
                return view;
            }

            // Assemblies are tried in list order; the first one that produces a view wins, and
            // later ones are never scanned.
            for (int i = 0; i < assemblyList.Count; i++)
            {
                view = GetToolView(assemblyList[i]);

                if (view != null)
                {
                    break;
                }
            }

            return view;

        }

        /// <summary>
        /// Unlike GetToolView, this never returns null when there are no assemblies; it returns an
        /// empty list instead.
        /// </summary>
        public IList<BaseSnatcher> GetBaseSnatcherList(string toolCode)
        {
            IList<BaseSnatcher> list = new List<BaseSnatcher>();

            IList<Assembly> assemblyList = service.GetToolAsemblys(toolCode);

            if (assemblyList == null || assemblyList.Count <= 0)
            {
                return list;
            }

            for (int i = 0; i < assemblyList.Count; i++)
            {
                // Each assembly's result replaces the list rather than being merged, so only the
                // first non-empty assembly's snatchers are returned; if all are empty, the last
                // empty list is returned.
                list=GetSnatcherList(assemblyList[i]);

                if (list!=null && list.Count>0)
                {
                    break;
                }
            }

            return list;
        }

        private IList<BaseSnatcher> GetSnatcherList(Assembly assembly)
        {
            IList<BaseSnatcher> list = new List<BaseSnatcher>();

            BaseSnatcher snatcher = null;

            try
            {
                Type[] types = assembly.GetTypes();

                for (int i = 0; i < types.Length; i++)
                {
                    // Only direct subclasses match, because the check compares BaseType for
                    // equality; a class deriving from a subclass of BaseSnatcher is skipped.
                    Type t = types[i].BaseType;

                    if (t == typeof(BaseSnatcher))
                    {
                        // Activator.CreateInstance needs a parameterless constructor; exceptions
                        // from it are not caught here and reach the caller.
                        snatcher = Activator.CreateInstance(types[i]) as BaseSnatcher;

                        list.Add(snatcher);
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

            return list;
        }

        private ToolViewBase GetToolView(Assembly assembly)
        {
            ToolViewBase view = null;

            try
            {
                Type[] types = assembly.GetTypes();

                for (int i = 0; i < types.Length; i++)
                {
                    // Same direct-subclass rule as GetSnatcherList, but the loop stops at the
                    // first match, so only one view is created per assembly.
                    Type t = types[i].BaseType;

                    if (t == typeof(ToolViewBase))
                    {
                        view = Activator.CreateInstance(types[i]) as ToolViewBase;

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

            return view;
        }
    }
}
