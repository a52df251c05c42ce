/*
 * Startup: builds the object container from every register found in the program's own assembly and
 * in the DLLs in the program folder and under Tools. It then overrides service domains from the
 * config file and hands control to IProgramPresenter. The order matters: the container has to
 * exist before any presenter is fetched, and the domains have to be set before Start runs anything
 * that uses them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using DomainSetting = Renrafen.ToolBox.Business.IService.DomainSetting;

namespace Renrafen
{
    /// <summary>
    /// 程序入口：用程序全部注册器生成容器，设定服务器域名，再由程序入口处理器启动
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WinForms and COM controls such as WebBrowser need the main thread to be single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Must come first: GetPresenter below and everything Start creates resolves through
            // this container.
            ObjectGetter.Initial(GetRegisters());

            SetDomains();

            IProgramPresenter program = ObjectGetter.GetPresenter<IProgramPresenter>();
            program.Start(args);
        }

        /// <summary>
        /// 本程序及程序目录（含工具目录 Tools）下全部程序集中的注册器，本程序的在前
        /// </summary>
        internal static IList<IRegisterBase> GetRegisters()
        {
            List<Assembly> assemblies = new List<Assembly>();
            // Added first, so its registers come before those from any DLL.
            assemblies.Add(typeof(Program).Assembly);
            foreach (string file in Directory.GetFiles(AppConfig.CurrentDomainDirectory, "*.dll"))
            {
                try
                {
                    // DLLs in the program folder are loaded by name; any DLL that fails to load is
                    // logged and skipped, so one bad file does not stop startup.
                    assemblies.Add(Assembly.Load(AssemblyName.GetAssemblyName(file)));
                }
                catch (Exception ex)
                {
                    Log.WriteLog("加载程序集失败：" + file, ex);
                }
            }
            string toolsDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tools");
            if (Directory.Exists(toolsDir))
            {
                foreach (string file in Directory.GetFiles(toolsDir, "*.dll", SearchOption.AllDirectories))
                {
                    try
                    {
                        // Tool DLLs, in any subfolder of Tools, are loaded from their path with
                        // LoadFrom.
                        assemblies.Add(Assembly.LoadFrom(file));
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("加载工具程序集失败：" + file, ex);
                    }
                }
            }

            return GetRegisters(assemblies);
        }

        /// <summary>
        /// 这些程序集中的注册器（工具目录下的程序集在运行中加载时，ToolAssemblyService 把它们加入容器）
        /// </summary>
        internal static IList<IRegisterBase> GetRegisters(IList<Assembly> assemblies)
        {
            List<IRegisterBase> registers = new List<IRegisterBase>();
            // Registers come only from assemblies that reference the assembly defining
            // IRegisterBase, found by its simple name.
            string commonName = typeof(IRegisterBase).Assembly.GetName().Name;
            foreach (Assembly assembly in assemblies)
            {
                // Only an assembly that references Renrafen.ToolBox.Common can hold a register; the
                // others (e.g. zxing.presentation, which needs WPF) are not looked into.
                if (assembly != typeof(Program).Assembly
                    && !Array.Exists(assembly.GetReferencedAssemblies(), name => name.Name == commonName))
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // When some types cannot load, Types still lists the ones that did, with nulls
                    // in place of the failures; the null check below skips those.
                    types = ex.Types;
                }
                foreach (Type type in types)
                {
                    // Only concrete classes with a public parameterless constructor can be created
                    // by Activator here; other IRegisterBase types are passed over silently.
                    if (type != null
                        && typeof(IRegisterBase).IsAssignableFrom(type)
                        && type.IsClass
                        && !type.IsAbstract
                        && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        registers.Add((IRegisterBase)Activator.CreateInstance(type));
                    }
                }
            }
            return registers;
        }

        /// <summary>
        /// 服务器域名取设置文件 AppConfig/Domain 下的值，没有设置的保留默认值
        /// </summary>
        internal static void SetDomains()
        {
            // Each line maps a config key to a DomainSetting field; for example "Upgrade" sets
            // SjUrl and "Update" sets UPDATE.
            DomainSetting.SopUrl = GetDomain("Sop", DomainSetting.SopUrl);
            DomainSetting.Service = GetDomain("NetShopService", DomainSetting.Service);
            DomainSetting.ServiceHostUrl = GetDomain("UserService", DomainSetting.ServiceHostUrl);
            DomainSetting.SjUrl = GetDomain("Upgrade", DomainSetting.SjUrl);
            DomainSetting.IMG = GetDomain("PhotoService", DomainSetting.IMG);
            DomainSetting.CloudUrl = GetDomain("CloudService", DomainSetting.CloudUrl);
            DomainSetting.OneKeyUpload = GetDomain("TopPicMove", DomainSetting.OneKeyUpload);
            DomainSetting.TransPicUrl = GetDomain("imgUrlTransfer", DomainSetting.TransPicUrl);
            DomainSetting.WebUrl = GetDomain("WebSite", DomainSetting.WebUrl);
            DomainSetting.MainSiteUrl = GetDomain("MainSite", DomainSetting.MainSiteUrl);
            DomainSetting.UPDATE = GetDomain("Update", DomainSetting.UPDATE);
            DomainSetting.TpUrl = GetDomain("Tp", DomainSetting.TpUrl);
            DomainSetting.AnalysisUrl = GetDomain("Analysis", DomainSetting.AnalysisUrl);
        }

        private static string GetDomain(string key, string defaultValue)
        {
            string domain = AppConfig.GetConfig("AppConfig", "Domain", key);
            // A missing or empty config value keeps the current value.
            return string.IsNullOrEmpty(domain) ? defaultValue : domain;
        }
    }
}
