/*
 * Runs the main tool-box window. It opens built-in pages as tabs, opens web tools in the browser,
 * launches external executables, and loads plugin tools, and it reacts to finished downloads, new
 * messages and skin changes. Start refreshes the header view, opens a default page and any
 * requested tool, then starts the background services. OpenTool is the central dispatcher; for
 * tools that are missing or outdated it goes through CheckToolReady, which can queue downloads and
 * record related-tool owners in _RelToolOwners. When a download finishes,
 * OnDownloadOrUpgradeFinish maps a related tool back to its owner and offers or opens the owner
 * once nothing it depends on is still downloading.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using App.Account.Service;
using App.Configuration;
using App.Main.Presentation;
using App.MsgServices;
using App.OrderServicePresentation;
using App.Service.Lifecycle;
using App.ShopEditPresentation;
using App.ToolDataLoading;
using Autofac;
using Configuration;
using DevExpress.XtraEditors;
using Presenters;
using Presenters.ToolDownload;
using Presenters.ToolStart;
using Presenters.ToolView;
using Resources2;
using ServiceRunner;
using Services.Background;
using SkinManagement;
using StartPageContracts;
using StartupPresentation;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.CloudSnatch;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using ToolConverters;
using ToolViewHost;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
using Tool_rel = Renrafen.ToolBox.DbEntity.Tool_rel;
using IMainPresenter = App.Main.Presentation.IMainPresenter;
using IStartPagePresenter = StartPageContracts.IStartPagePresenter;

namespace ToolBoxMainPresenter
{

    /// <summary>
    /// The constructor gives the view a back-reference and subscribes to the download-finish,
    /// new-message and message-view-hidden events, so every collaborator and the message presenter
    /// must already be resolvable when this is built.
    /// </summary>
    internal class MainPresenter : IMainPresenter, IPresenterBase
    {
        /// <summary>
        /// Host that owns the tab pages; tool views are looked up, added, displayed and closed only
        /// through it.
        /// </summary>
        private IToolViewHost _View = null;
        private IAccountService _Service = null;
        private IMessagePoller _MessagePoller = null;
        private IClickOrderPresenter _OrderPresenter = null;
        private IToolViewPresenter _ToolViewPresenter = null;
        private IToolDownloadPresenter _DownloadPresenter = null;
        private IProgressPresenter _ProgressPresenter = null;

        /// <summary>
        /// 关联工具编码 -> 所属工具编码
        /// </summary>
        private Dictionary<string, string> _RelToolOwners = null;

        /// <summary>
        /// Two lifecycle services from different namespaces. StartServices starts
        /// _BaseServiceLifecycle first, then this one; StopServices stops only this one.
        /// </summary>
        private ServiceLifecycle.IServiceLifecycle _ServiceLifecycle = null;
        private Services.Lifecycle.IServiceLifecycle _BaseServiceLifecycle = null;

        /// <summary>
        /// Read once at construction and handed to the start page presenter as a tool code and name
        /// by OnOpenTraining.
        /// </summary>
        private readonly string CodeTop = StringTable.GetText2(23006);
        private readonly string NameTop = StringTable.GetText2(23048);

        /// <summary>
        /// These three are started by StartServices only when the startAll system setting is true.
        /// </summary>
        private IServiceRunner _ServiceRunner = null;
        private IBackgroundService _BackgroundService = null;
        private IStartStopService _StartStopService = null;

        /// <summary>
        /// Cache for the order data shown in the header: the first RefreshMainView fills these
        /// fields, and _OrderInfoLoaded makes later refreshes reuse them.
        /// </summary>
        private bool _OrderInfoLoaded = false;
        private bool _HasOrder = false;
        private string _OrderInfo = string.Empty;
        private int _OrderDays = 0;

        public MainPresenter(IAccountService service, ServiceLifecycle.IServiceLifecycle serviceLifecycle, Services.Lifecycle.IServiceLifecycle baseServiceLifecycle,
            IClickOrderPresenter orderPresenter, IToolDownloadPresenter downloadPresenter, IToolViewPresenter toolViewPresenter,
            IProgressPresenter progressPresenter, IToolViewHost view, IMessagePoller messagePoller,
            IServiceRunner serviceRunner, IBackgroundService backgroundService, IStartStopService startStopService)
        {
            this._View = view;
            // Gives the view a reference to this presenter.
            this._View.Presenter = this;
            this._Service = service;
            this._MessagePoller = messagePoller;
            this._ServiceLifecycle = serviceLifecycle;
            this._BaseServiceLifecycle = baseServiceLifecycle;
            this._ServiceRunner = serviceRunner;
            this._BackgroundService = backgroundService;
            this._StartStopService = startStopService;
            this._DownloadPresenter = downloadPresenter;
            this._ToolViewPresenter = toolViewPresenter;
            this._OrderPresenter = orderPresenter;
            this._ProgressPresenter = progressPresenter;
            this._RelToolOwners = new Dictionary<string, string>();

            // Neither handler is removed in this class, so the presenter stays subscribed for as
            // long as the download presenter and the poller live.
            this._DownloadPresenter.DownloadOrUpgradeFinish += new DownloadOrUpgradeFinishEventHandler(OnDownloadOrUpgradeFinish);
            this._MessagePoller.HaveGetMsg += new HaveGetMsgHandler(OnHaveGetMsg);

            // The message presenter is resolved here only to subscribe; hiding its view refreshes
            // the header so the unread count is current.
            IMessagePresenter messagePresenter = ObjectGetter.GetPresenter<IMessagePresenter>();
            messagePresenter.ViewHided += new EventHandler(OnMessageViewHided);
        }

        /// <summary>
        /// 有新信息，显示
        /// </summary>
        private void OnHaveGetMsg(IList<Sys_msg> obj, bool isshow)
        {
            // Hands the new messages to the reminder presenter, then refreshes so the header's
            // unread count includes them.
            IMsgRemindPresenter iMsgRemindPresenter = ObjectGetter.GetPresenter<IMsgRemindPresenter>();
            iMsgRemindPresenter.ShowMsg(obj, isshow);
            RefreshMainView();
        }

        /// <summary>
        /// Rebuilds the header from the current skin background, unread message count, version text
        /// and order data, and re-subscribes to skin changes on each call.
        /// </summary>
        private void RefreshMainView()
        {
            ISkinManager skinManager = ObjectGetter.GetPresenter<ISkinManager>();
            try
            {
                // Removing the handler before adding it keeps exactly one subscription however
                // often this runs; without the removal each refresh would add another handler, and
                // one skin change would refresh the view several times. Removing a handler that is
                // not attached does nothing.
                skinManager.SkinChanged -= new EventHandler(OnSkinChanged);
                skinManager.SkinChanged += new EventHandler(OnSkinChanged);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }

            string skinBackFile = skinManager.GetCurSkinBackFile();
            int notReadCount = _Service.GetNotReadMsgCount();
            string version = null;
            // GetMainVer returns the display text and writes the raw version to its out parameter;
            // the view receives both.
            string versionText = _Service.GetMainVer(out version);
            int orderDays = 0;
            string orderInfo = string.Empty;
            // Order information is read from the service only on the first refresh. Later
            // refreshes reuse the stored order. This avoids querying again on every skin change or message.
            if (_OrderInfoLoaded)
            {
                _View.Initial(notReadCount, version, versionText, skinBackFile, _HasOrder, _OrderInfo, _OrderDays);
            }
            else
            {
                // GetToolBoxOrderInfo's boolean result is the has-order flag; the text and day
                // count come through its out parameters.
                bool hasOrder = _Service.GetToolBoxOrderInfo(out orderInfo, out orderDays);
                _View.Initial(notReadCount, version, versionText, skinBackFile, hasOrder, orderInfo, orderDays);
                _HasOrder = hasOrder;
                _OrderInfo = orderInfo;
                _OrderDays = orderDays;
                _OrderInfoLoaded = true;
            }
        }

        private void OnSkinChanged(object sender, EventArgs e)
        {
            RefreshMainView();
        }

        /// <summary>
        /// Builds the tool's local folder by joining the application directory, a fixed prefix, the
        /// code and a fixed suffix. Start uses it to clear a cache, and the download handler uses
        /// it to check that a plugin's files are present.
        /// </summary>
        private string GetToolDirectory(string code)
        {
            return AppConfig.CurrentDomainDirectory + StringTable.GetText2(23060) + code + StringTable.GetText2(23074);
        }

        /// <summary>
        /// Opens the start page if the service reports that a tool was used before, otherwise the
        /// find-tool page. A requested or configured tool is opened after that default page, and
        /// services start only after all pages are open; ShowUseDialog comes last.
        /// </summary>
        public void Start(string toolCode, bool clearToolCache, bool keepAutoOpen)
        {
            RefreshMainView();
            if (_Service.UseToolEver())
            {
                OpenTool(SysToolEnum.Tool_StartPage.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_StartPage), null);
            }
            else
            {
                OpenTool(SysToolEnum.Tool_FindTool.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_FindTool), null);
            }

            // The system setting is converted with DataConvert.ToBoolean. When it is true and the
            // caller gave no code, a fixed code from the string table is opened instead, so an
            // empty toolCode can still lead to a tool being opened.
            bool startAll = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig(StringTable.GetText2(1728), StringTable.GetText2(1750), StringTable.GetText2(23080), StringTable.GetText2(23114)));
            if (string.IsNullOrEmpty(toolCode) && startAll)
            {
                toolCode = StringTable.GetText2(23126);
            }

            if (!string.IsNullOrEmpty(toolCode))
            {
                if (clearToolCache)
                {
                    // Deletes the whole folder recursively. A failure is only logged, and the tool
                    // is still opened.
                    string toolDir = GetToolDirectory(toolCode);
                    if (Directory.Exists(toolDir))
                    {
                        try
                        {
                            Directory.Delete(toolDir, true);
                        }
                        catch (Exception e)
                        {
                            Log.WriteLog(StringTable.GetText2(23160), e);
                        }
                    }
                }

                if (keepAutoOpen)
                {
                    // Stores the per-tool auto-open flag in user config, keyed by the upper-cased,
                    // trimmed code, as one of two string-table values chosen by keepAutoOpen.
                    ToolServer.ConfigData.SetUserConfig(StringTable.GetText2(1728), toolCode.ToUpper().Trim(), StringTable.GetText2(23188), StringTable.GetText2(23114));
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig(StringTable.GetText2(1728), toolCode.ToUpper().Trim(), StringTable.GetText2(23188), StringTable.GetText2(23216));
                }
                // An empty caption is passed, so for catalog tools OpenTool falls back to the
                // tool's own name.
                OpenTool(toolCode.ToUpper().Trim(), "", null);
            }

            StartServices(startAll);
            _View.ShowUseDialog();
        }

        /// <summary>
        /// Order: base lifecycle, then service lifecycle, then message poller; the runner,
        /// background and start-stop services follow only when startAll is set.
        /// </summary>
        private void StartServices(bool startAll)
        {
            _BaseServiceLifecycle.Start();
            _ServiceLifecycle.Start();
            _MessagePoller.Start();
            if (startAll)
            {
                _ServiceRunner.Start();
                _BackgroundService.Start();
                _StartStopService.Start();
            }
        }

        /// <summary>
        /// Called from BeforeExit when the user confirms exit; only the service lifecycle and the
        /// poller are stopped.
        /// </summary>
        private void StopServices()
        {
            _ServiceLifecycle.Stop();
            _MessagePoller.Stop();
        }

        /// <summary>
        /// Returns null when starting fails; the exception is logged and not rethrown. The caller
        /// in OpenTool ignores the returned process.
        /// </summary>
        private Process StartProcess(string workingDirectory, string fileName)
        {
            Process process = null;
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.WorkingDirectory = workingDirectory;
                // The file is named with its folder: Mono does not look for a bare name in the
                // working directory.
                startInfo.FileName = Path.Combine(workingDirectory, fileName);
                process = Process.Start(startInfo);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }
            return process;
        }

        /// <summary>
        /// Codes that parse to a SysToolEnum value become built-in tab pages. Any other code is
        /// looked up in the tool catalog and dispatched on Types: 1 opens a web page, 2 launches an
        /// executable, 0 loads a plugin view. An unknown code, or any other Types value, does
        /// nothing.
        /// </summary>
        public void OpenTool(string code, string caption, string[] args)
        {
            SysToolEnum sysTool = SysToolConverter.ParseToolEnum(code);
            if (sysTool != SysToolEnum.None)
            {
                // For the view tool, args[0] names another tool. If system config holds a valid
                // URL for that code, the browser opens it and no tab is created.
                if (sysTool == SysToolEnum.Tool_ViewTool && args != null && args.Length > 0)
                {
                    string viewCode = args[0];
                    string url = ToolServer.ConfigData.GetSysConfig(StringTable.GetText2(23230), StringTable.GetText2(23242), viewCode, string.Empty);
                    if (!string.IsNullOrEmpty(url) && UrlUtil.IsValidUrl(url))
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser(url);
                        return;
                    }
                }

                // An existing page is reused; its Args are replaced and OpenTool runs again on
                // each call, so a repeated open refreshes the page with the new arguments before
                // it is displayed.
                ToolViewBase toolView = GetOrCreateToolView(sysTool.ToString(), caption, args);
                if (toolView != null)
                {
                    toolView.Args = args;
                    toolView.OpenTool();
                }
                _View.DisplayPage(code, caption, args);
            }
            else
            {
                // A code missing from the catalog returns null here and the call ends silently.
                Tool_productsInfo tool = _Service.GetToolByCode(code);
                if (tool != null)
                {
                    if (string.IsNullOrEmpty(caption))
                    {
                        caption = tool.Name;
                    }

                    if (tool.Types == 1)
                    {
                        // OpenWebTool throws when the tool has no index URL; nothing here catches
                        // it, so the exception reaches the caller of OpenTool.
                        OpenWebTool(tool);
                    }
                    else if (tool.Types == 2)
                    {
                        string exePath = string.Empty;
                        // A caller may pass an executable path in args[0]. It is kept only if the
                        // file exists and its name ends with a string-table suffix, compared
                        // case-insensitively; otherwise the readiness check below supplies the
                        // path.
                        if (args != null && args.Length > 0)
                        {
                            exePath = args[0];
                            if (!string.IsNullOrEmpty(exePath) && !File.Exists(exePath))
                            {
                                exePath = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(exePath) && !exePath.EndsWith(StringTable.GetText2(23254), StringComparison.OrdinalIgnoreCase))
                            {
                                exePath = string.Empty;
                            }
                        }

                        if (string.IsNullOrEmpty(exePath))
                        {
                            // CheckToolReady can write a path even when it reports not ready, so
                            // the path is cleared to make sure nothing is launched while a
                            // download is pending.
                            bool ready = CheckToolReady(code, caption, tool.IndexUrl, tool.Types, out exePath);
                            if (!ready)
                            {
                                exePath = string.Empty;
                            }
                        }

                        if (!string.IsNullOrEmpty(exePath))
                        {
                            try
                            {
                                // Remembers the chosen executable path in user config under the
                                // tool's code.
                                ToolServer.ConfigData.SetUserConfig(StringTable.GetText2(1728), StringTable.GetText2(23266), tool.Code, exePath);
                                string processName = Path.GetFileNameWithoutExtension(exePath);
                                // Processes are matched by file name without extension, for
                                // example "abc" for a path ending in abc.exe. If one is running,
                                // its first window is shown without activation instead of starting
                                // a second copy, and the use count goes up only on a fresh launch.
                                Process[] processes = Process.GetProcessesByName(processName);
                                if (processes.Length > 0)
                                {
                                    WindowsApi.ShowProcess(processes[0], WindowsApi.ShowWindowFlags.ShowNoActivate);
                                }
                                else
                                {
                                    _Service.UpdateUseNumer(tool.Code);
                                    StartProcess(Path.GetDirectoryName(exePath), Path.GetFileName(exePath));
                                }
                            }
                            catch (Exception e)
                            {
                                Log.WriteLog(StringTable.GetText2(23292) + caption + StringTable.GetText2(23304), e);
                            }
                        }
                    }
                    else if (tool.Types == 0)
                    {
                        // A plugin that already has a tab is only displayed again. Otherwise
                        // args[0], read with DataConvert.ToBoolean, lets a caller skip the
                        // readiness check; the download-finish handler uses this after a completed
                        // download.
                        ToolViewBase toolView = _View.GetToolView(code, args);
                        if (toolView != null)
                        {
                            _View.DisplayPage(code, caption, args);
                        }
                        else
                        {
                            string exePath = string.Empty;
                            bool ready = false;
                            if (args != null && args.Length > 0)
                            {
                                ready = DataConvert.ToBoolean(args[0]);
                            }
                            if (!ready)
                            {
                                ready = CheckToolReady(code, caption, tool.IndexUrl, tool.Types, out exePath);
                            }
                            if (ready)
                            {
                                // When NeedPay reports that payment is needed, the tool is not
                                // loaded here.
                                if (!_OrderPresenter.NeedPay(tool))
                                {
                                    LoadAndOpenTool(tool, caption);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void OnSet()
        {
            ISettingsPresenter settingsPresenter = ObjectGetter.GetPresenter<ISettingsPresenter>();
            settingsPresenter.Start();
        }

        public void OnAbout()
        {
            IStartPresenter aboutPresenter = ObjectGetter.GetPresenter<IStartPresenter>();
            aboutPresenter.Start();
        }

        /// <summary>
        /// Returns 0 when exit may proceed. With confirm false no dialog is shown and the result is
        /// always 0. A non-zero dialog result skips the cleanup and goes back to the caller
        /// unchanged.
        /// </summary>
        public int OnEixt(bool confirm)
        {
            int result = 0;
            if (confirm)
            {
                IToolStartPresenter exitPresenter = ObjectGetter.GetPresenter<IToolStartPresenter>();
                result = exitPresenter.Start();
            }
            if (result == 0)
            {
                BeforeExit();
            }
            return result;
        }

        private void BeforeExit()
        {
            // The often-used tool list is updated before the services stop.
            _Service.UpdateOftenTools();
            StopServices();
        }

        /// <summary>
        /// Reopens the start page so the window is never left without a tab.
        /// </summary>
        public void OnAllToolPageClosed()
        {
            OpenTool(SysToolEnum.Tool_StartPage.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_StartPage), null);
        }

        public void OnOpenStartPage()
        {
            OpenTool(SysToolEnum.Tool_StartPage.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_StartPage), null);
        }

        /// <summary>
        /// The sort type reaches the find-tool page as its integer value in args[0]; a member with
        /// value 2, for example, becomes args { "2" }.
        /// </summary>
        public void OnOpenFindToolBySortType(ToolSortTypeEnum sortType)
        {
            int sortValue = (int)sortType;
            string code = SysToolEnum.Tool_FindTool.ToString();
            string caption = SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_FindTool);
            string[] args = new string[] { sortValue.ToString() };
            OpenTool(code, caption, args);
        }

        public void OnOpenFindTool()
        {
            OpenTool(SysToolEnum.Tool_FindTool.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_FindTool), null);
        }

        public void OnOpenShopSet()
        {
            OpenTool(SysToolEnum.Tool_ShopSet.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_ShopSet), null);
        }

        public void OnOpenTraining()
        {
            IStartPagePresenter startPagePresenter = ObjectGetter.GetPresenter<IStartPagePresenter>();
            startPagePresenter.OnToolsClick(CodeTop, NameTop);
        }

        /// <summary>
        /// 该工具的关联工具是否正在下载或升级
        /// </summary>
        private bool IsRelToolInDownload(string ownerCode)
        {
            // Reverse lookup: it collects every related-tool code whose recorded owner is
            // ownerCode, then reports true as soon as one of them is still downloading or
            // upgrading.
            IList<string> relCodes = new List<string>();
            foreach (KeyValuePair<string, string> item in _RelToolOwners)
            {
                if (item.Value == ownerCode)
                {
                    relCodes.Add(item.Key);
                }
            }

            bool inDownload = false;
            foreach (string relCode in relCodes)
            {
                if (_DownloadPresenter.InDownloadOrUpgrade(relCode))
                {
                    inDownload = true;
                    break;
                }
            }
            return inDownload;
        }

        /// <summary>
        /// 当有插件下载或升级完成，弹出提示框提示用户是否加载该插件运行
        /// </summary>
        /// <param name="downloadOrUpgrading"></param>
        /// <param name="sysCode"></param>
        /// <param name="name"></param>
        private void OnDownloadOrUpgradeFinish(bool downloadOrUpgrading, string sysCode, string name)
        {
            // With the flag false, only plugin tools (Types 0) are handled, and the user is asked
            // before opening. With the flag true, any tool type is opened directly after a notice.
            if (!downloadOrUpgrading)
            {
                try
                {
                    string relCode = string.Empty;
                    // When the finished code is a related tool, its map entry is removed and the
                    // owner's code and name take its place; relCode keeps the related code for the
                    // folder check below. If the owner is not in the catalog, sysCode stays the
                    // related code.
                    if (_RelToolOwners.ContainsKey(sysCode))
                    {
                        relCode = sysCode;
                        string ownerCode = _RelToolOwners[sysCode];
                        _RelToolOwners.Remove(sysCode);
                        Tool_productsInfo owner = _Service.GetToolByCode(ownerCode);
                        if (owner != null)
                        {
                            sysCode = owner.Code;
                            name = owner.Name;
                        }
                    }

                    // The owner is handled only when it and all of its other related tools have
                    // finished. For owner A with related B and C: B finishes first and is removed,
                    // but C is still downloading, so nothing happens; when C finishes, A is
                    // offered.
                    if (!string.IsNullOrEmpty(sysCode) && !_DownloadPresenter.InDownloadOrUpgrade(sysCode) && !IsRelToolInDownload(sysCode))
                    {
                        Tool_productsInfo tool = _Service.GetToolByCode(sysCode);
                        if (tool != null && tool.Types == 0)
                        {
                            // The && operators bind before ||: the owner's folder must exist, and
                            // when a related tool was involved, that tool's folder must exist too.
                            if (Directory.Exists(GetToolDirectory(sysCode)) && !string.IsNullOrEmpty(relCode) && Directory.Exists(GetToolDirectory(relCode))
                                || Directory.Exists(GetToolDirectory(sysCode)) && string.IsNullOrEmpty(relCode))
                            {
                                string msg = StringTable.GetText2(23316) + name + StringTable.GetText2(23326) + Environment.NewLine
                                    + StringTable.GetText2(23348) + Environment.NewLine
                                    + StringTable.GetText2(23438) + name + StringTable.GetText2(23466);
                                // The default button is the second one (No), so pressing Enter
                                // does not open the tool.
                                DialogResult result = XtraMessageBox.Show(msg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                if (result == DialogResult.Yes)
                                {
                                    // The plugin view is fetched only to confirm that the plugin
                                    // can be loaded. The string-table argument reaches OpenTool's
                                    // plugin branch as args[0] and is read there with
                                    // DataConvert.ToBoolean to decide whether the readiness check
                                    // is skipped. The probe view is disposed afterwards, and the
                                    // download page closes once no downloads remain.
                                    ToolViewBase toolView = GetPluginToolView(sysCode, name);
                                    if (toolView != null)
                                    {
                                        OpenTool(sysCode, name, new string[] { StringTable.GetText2(23114) });
                                        if (_DownloadPresenter.DownloadOrUpgradeCount() <= 0)
                                        {
                                            _View.CloseToolView(SysToolEnum.Tool_DownOrUpgrade.ToString(), new string[0]);
                                        }
                                        toolView.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e) { Log.WriteLog(e); }
            }
            else
            {
                try
                {
                    // Same owner mapping as the other branch, except that the related code is not
                    // kept, so no folder check follows.
                    if (_RelToolOwners.ContainsKey(sysCode))
                    {
                        string ownerCode = _RelToolOwners[sysCode];
                        _RelToolOwners.Remove(sysCode);
                        Tool_productsInfo owner = _Service.GetToolByCode(ownerCode);
                        if (owner != null)
                        {
                            sysCode = owner.Code;
                            name = owner.Name;
                        }
                    }

                    if (!string.IsNullOrEmpty(sysCode) && !_DownloadPresenter.InDownloadOrUpgrade(sysCode) && !IsRelToolInDownload(sysCode))
                    {
                        Tool_productsInfo tool = _Service.GetToolByCode(sysCode);
                        if (tool != null)
                        {
                            // Executables are announced and reopened through OpenTool, which
                            // resolves the path again. For other types, a view that can be loaded
                            // is announced and opened, and the probe view is disposed; otherwise
                            // OpenTool runs with null args, so a plugin goes through
                            // CheckToolReady again.
                            if (tool.Types == 2)
                            {
                                XtraMessageBox.Show(StringTable.GetText2(23316) + name + StringTable.GetText2(23474));
                                OpenTool(sysCode, name, null);
                            }
                            else
                            {
                                ToolViewBase toolView = GetPluginToolView(sysCode, name);
                                if (toolView != null)
                                {
                                    XtraMessageBox.Show(StringTable.GetText2(23316) + name + StringTable.GetText2(23474));
                                    OpenTool(sysCode, name, null);
                                    toolView.Dispose();
                                }
                                else
                                {
                                    OpenTool(sysCode, name, null);
                                }
                            }

                            // The download page is created as non-closable in GetOrCreateToolView,
                            // so it is closed here once the download presenter's count reaches
                            // zero or less.
                            if (_DownloadPresenter.DownloadOrUpgradeCount() <= 0)
                            {
                                _View.CloseToolView(SysToolEnum.Tool_DownOrUpgrade.ToString(), new string[0]);
                            }
                        }
                    }
                }
                catch (Exception e) { Log.WriteLog(e); }
            }
        }

        /// <summary>
        /// 在默认浏览器中打开网页工具
        /// </summary>
        private void OpenWebTool(Tool_productsInfo tool)
        {
            // The exception message includes the tool name; callers in OpenTool do not catch it.
            string url = tool.IndexUrl;
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception(StringTable.GetText2(23496) + tool.Name + StringTable.GetText2(23512));
            }

            // One specific code gets its URL from an SDK client built from config values and the
            // current user's name and sequence. Every other web tool gets the user's sequence
            // added as a URL parameter.
            if (tool.Code == StringTable.GetText2(23532))
            {
                SSFXSDK.DefaultClient client = new SSFXSDK.DefaultClient(ConfigReader.ReadSecondaryConfig(), ConfigReader.GetPrimaryConfig(), ConfigReader.GetSecondaryConfig(), CurrentLoginUser.UserName, CurrentLoginUser.Sequence);
                url = client.GetLoginByRenrafenUserUrl();
            }
            else
            {
                url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(23564), CurrentLoginUser.Sequence);
            }

            UrlUtil.OpenUrlUseDefaultBrowser(url);
            // The use count and the usage upload happen only after the browser call returns.
            _Service.UpdateUseNumer(tool.Code);
            UploadToolUse(tool);
        }

        /// <summary>
        /// 上传工具使用统计
        /// </summary>
        private void UploadToolUse(Tool_productsInfo tool)
        {
            // A null tool uploads nothing. The upload always reports a count of 1 with the current
            // time, and the response is read into a local variable and not used.
            if (tool != null)
            {
                user.Analysis.SDK.Response.FunUseResponse response = null;
                user.Analysis.SDK.ApiClient.UploadFunUse(ConfigTextStore.ReadConfigTextA(), ConfigTextStore.ReadConfigTextB(), ConfigTextStore.GetActiveCount(),
                    tool.Code, tool.Name, 1, StringTable.GetText2(23594), DateTime.Now, true, out response);
            }
        }

        /// <summary>
        /// 加载插件工具并打开
        /// </summary>
        private void LoadAndOpenTool(Tool_productsInfo tool, string caption)
        {
            // The view is fetched before the snatcher setup. For one specific code, each snatcher
            // from the tool view presenter is registered with SnatcherFactory under its SysId.
            // This happens even when no view is available, in which case nothing is opened.
            ToolViewBase toolView = GetPluginToolView(tool.Code, tool.Name);
            if (tool.Code == StringTable.GetText2(23600))
            {
                IList<BaseSnatcher> snatchers = _ToolViewPresenter.GetBaseSnatcherList(tool.Code);
                if (snatchers != null && snatchers.Count > 0)
                {
                    for (int i = 0; i < snatchers.Count; i++)
                    {
                        SnatcherFactory.Initial(snatchers[i].SysId, snatchers[i]);
                    }
                }
            }

            if (toolView != null)
            {
                // A caller's caption replaces the view caption only when it is non-empty and
                // differs from the catalog name.
                if (!string.IsNullOrEmpty(caption) && caption != tool.Name)
                {
                    toolView.Caption = caption;
                }

                IList<ToolBaseDataTypeEnum> dataTypes = null;
                // InitialTool reports which data types need loading, and the progress presenter
                // starts only when that list is non-empty.
                toolView.InitialTool(out dataTypes);
                if (dataTypes != null && dataTypes.Count > 0)
                {
                    _ProgressPresenter.Start(dataTypes);
                }

                // Uses the catalog picture bytes when present, otherwise the default tool image.
                if (tool.Pic != null)
                {
                    toolView.Img = ImageUtil.ConvertBytesToImg(tool.Pic);
                }
                else
                {
                    toolView.Img = Renrafen.ToolBox.Business.Properties.Resources.DefaultTool;
                }

                // The tab is added as closable and displayed with empty args before OpenTool runs;
                // the use count and upload follow.
                _View.AddToolView(toolView, true);
                _View.DisplayPage(tool.Code, caption, new string[0]);
                toolView.OpenTool();
                _Service.UpdateUseNumer(tool.Code);
                UploadToolUse(tool);
            }
        }

        /// <summary>
        /// 检查工具及其关联工具是否可用，需要时开始下载或升级
        /// </summary>
        private bool CheckToolReady(string code, string caption, string indexUrl, int types, out string exePath)
        {
            // Related tools are checked first, then the tool itself. Anything downloading or
            // needing download makes the result false, and as a side effect downloads can be
            // started and the download page opened. For executables (types 2), true also requires
            // a path. The files and exePath variables are shared across calls, so the caller
            // receives whatever the last NeedDownloadOrUpgrade call wrote.
            IList<Tool_rel> relTools = _Service.GetRelToolsByCode(code);
            bool ready = true;
            IList<FileBean> files = null;
            exePath = string.Empty;

            if (relTools != null && relTools.Count > 0)
            {
                for (int i = 0; i < relTools.Count; i++)
                {
                    if (_DownloadPresenter.InDownloadOrUpgrade(relTools[i].Reltoolcode))
                    {
                        ready = false;
                    }
                    else if (_DownloadPresenter.NeedDownloadOrUpgrade(relTools[i].Reltoolcode, out files, out exePath))
                    {
                        ready = false;
                        // A related tool that is already loaded cannot be replaced. A message is
                        // shown and the check ends at once, without queueing the remaining related
                        // tools.
                        if (_ToolViewPresenter.IsLoaded(relTools[i].Reltoolcode))
                        {
                            XtraMessageBox.Show(StringTable.GetText2(23622));
                            return false;
                        }
                        if (!_DownloadPresenter.InDownloadOrUpgrade(relTools[i].Reltoolcode))
                        {
                            // The owner is recorded before the download starts, so the finish
                            // handler can map this related tool back to the tool that needed it.
                            _RelToolOwners[relTools[i].Reltoolcode] = code;
                            _DownloadPresenter.DownloadOrUpgradeTool(relTools[i].Reltoolcode, StringTable.GetText2(23682), files);
                        }
                        // This can run once per related tool; GetOrCreateToolView reuses the
                        // existing download tab, so only one page appears.
                        OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_DownOrUpgrade), null);
                    }
                }
            }

            if (_DownloadPresenter.InDownloadOrUpgrade(code))
            {
                ready = false;
            }
            else if (_DownloadPresenter.NeedDownloadOrUpgrade(code, out files, out exePath))
            {
                ready = false;
                if (_ToolViewPresenter.IsLoaded(code))
                {
                    XtraMessageBox.Show(StringTable.GetText2(23694) + caption + StringTable.GetText2(23700) + caption + StringTable.GetText2(23750));
                    return false;
                }

                // For executables, the user chooses in a prompt: start the download, or pick an
                // existing path, which then counts as ready.
                if (types == 2)
                {
                    if (_DownloadPresenter.InDownloadOrUpgrade(code))
                    {
                        OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_DownOrUpgrade), null);
                    }
                    else
                    {
                        ILoginPromptView promptView = ObjectGetter.GetView<ILoginPromptView>();
                        bool download = false;
                        string selectedPath = string.Empty;
                        promptView.ShowViewUseDialog(code, caption, indexUrl, true, out download, out selectedPath);
                        if (download)
                        {
                            if (!_DownloadPresenter.InDownloadOrUpgrade(code))
                            {
                                _DownloadPresenter.DownloadOrUpgradeTool(code, caption, files);
                            }
                            OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_DownOrUpgrade), null);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(selectedPath))
                            {
                                exePath = selectedPath;
                                // A chosen path returns true here directly, whatever value ready
                                // holds from the related-tool loop.
                                return true;
                            }
                            exePath = string.Empty;
                            return false;
                        }
                    }
                }
                else
                {
                    // For other types, the download starts without asking, unless one is already
                    // running.
                    if (!_DownloadPresenter.InDownloadOrUpgrade(code))
                    {
                        _DownloadPresenter.DownloadOrUpgradeTool(code, caption, files);
                    }
                    OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_DownOrUpgrade), null);
                }
            }

            // An external tool is usable only when the download presenter or the prompt has
            // supplied a path, even when nothing needs downloading.
            if (types == 2 && string.IsNullOrEmpty(exePath))
            {
                return false;
            }
            return ready;
        }

        /// <summary>
        /// Existing pages are matched by code and args. A new download page is made non-closable; a
        /// new view-tool page allows duplicate codes and takes the viewed tool's catalog name plus
        /// a string-table suffix as its caption.
        /// </summary>
        private ToolViewBase GetOrCreateToolView(string code, string caption, string[] args)
        {
            ToolViewBase toolView = _View.GetToolView(code, args);
            if (toolView != null)
            {
                return toolView;
            }

            toolView = CreateToolView(code, caption, args);
            bool closable = true;
            if (code == SysToolEnum.Tool_DownOrUpgrade.ToString())
            {
                closable = false;
            }
            else if (code == SysToolEnum.Tool_ViewTool.ToString() && args != null && args.Length > 0)
            {
                toolView.AllowSameCode = true;
                string viewCode = args[0];
                Tool_productsInfo tool = _Service.GetToolByCode(viewCode);
                if (tool != null)
                {
                    toolView.Caption = tool.Name + StringTable.GetText2(23756);
                }
            }
            _View.AddToolView(toolView, closable);
            return toolView;
        }

        private ToolViewBase CreateToolView(string code, string caption, string[] args)
        {
            ToolViewBase toolView = null;
            // Resolved from the container by the code string; any result that is not a
            // ToolViewBase leaves toolView null.
            object obj = ObjectGetter.Container.Resolve(code);
            if (obj != null && obj is ToolViewBase)
            {
                toolView = obj as ToolViewBase;
            }

            if (toolView != null)
            {
                toolView.Code = code;
                toolView.Caption = caption;
                toolView.Args = args;
                toolView.Img = GetToolImage(code);
            }
            return toolView;
        }

        /// <summary>
        /// Codes are compared after trimming and lower-casing, so case and surrounding spaces do
        /// not matter; empty and unknown codes get the default image.
        /// </summary>
        private Image GetToolImage(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return Renrafen.ToolBox.Business.Properties.Resources.DefaultTool;
            }

            code = code.Trim().ToLower();
            if (code == SysToolEnum.Tool_DownOrUpgrade.ToString().ToLower().Trim())
            {
                return Renrafen.ToolBox.Business.Properties.Resources.DownOrUpgrade;
            }
            else if (code == SysToolEnum.Tool_FindTool.ToString().ToLower().Trim())
            {
                return Renrafen.ToolBox.Business.Properties.Resources.FindTool;
            }
            else if (code == SysToolEnum.Tool_ShopSet.ToString().ToLower().Trim())
            {
                return Renrafen.ToolBox.Business.Properties.Resources.ShopSet;
            }
            else if (code == SysToolEnum.Tool_StartPage.ToString().ToLower().Trim())
            {
                return Renrafen.ToolBox.Business.Properties.Resources.StartPage;
            }
            else if (code == SysToolEnum.Tool_ViewTool.ToString().ToLower().Trim())
            {
                return Renrafen.ToolBox.Business.Properties.Resources.ViewTool;
            }
            else
            {
                return Renrafen.ToolBox.Business.Properties.Resources.DefaultTool;
            }
        }

        /// <summary>
        /// Plugin views come from the tool view presenter. The catalog Code and the given caption
        /// overwrite whatever the view had.
        /// </summary>
        private ToolViewBase GetPluginToolView(string code, string caption)
        {
            ToolViewBase toolView = null;
            if (string.IsNullOrEmpty(code))
            {
                return toolView;
            }

            toolView = _ToolViewPresenter.GetToolView(code);
            if (toolView != null)
            {
                toolView.Code = code;
                toolView.Caption = caption;
            }
            return toolView;
        }

        public void OnChangeSkin()
        {
            ISkinManager skinManager = ObjectGetter.GetPresenter<ISkinManager>();
            skinManager.StartChangeSkin();
        }

        public void OnViewMsg()
        {
            IMessagePresenter messagePresenter = ObjectGetter.GetPresenter<IMessagePresenter>();
            messagePresenter.Start(string.Empty);
        }

        private void OnMessageViewHided(object sender, EventArgs e)
        {
            RefreshMainView();
        }

        public void OnHelp()
        {
            // The help URL is read from app config, and the user's sequence is added as a
            // parameter.
            string url = AppConfig.GetConfig(StringTable.GetText2(1728), StringTable.GetText2(8778), StringTable.GetText2(23242));
            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(23764), CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnAsk()
        {
            // String-table defaults are used for the name and code unless a current tab exists
            // whose code does not contain a string-table marker (case-insensitive); then that
            // tab's caption and code are sent. Both values are URL-encoded before they are added
            // to the URL.
            ToolViewBase currentTool = _View.GetCurrentTool();
            string toolName = StringTable.GetText2(23778);
            string toolCode = StringTable.GetText2(3694);
            if (currentTool != null && currentTool.Code.IndexOf(StringTable.GetText2(23792), StringComparison.OrdinalIgnoreCase) < 0)
            {
                toolName = currentTool.Caption;
                toolCode = currentTool.Code;
            }

            string url = AppConfig.GetConfig(StringTable.GetText2(1728), StringTable.GetText2(8778), StringTable.GetText2(23806));
            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(23764), CurrentLoginUser.Sequence);
            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(23826), HttpUtility.UrlEncode(toolCode));
            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(23844), HttpUtility.UrlEncode(toolName));
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnOrderToolBox()
        {
            // Resolves a fresh order presenter from the container rather than using the injected
            // _OrderPresenter.
            IClickOrderPresenter orderPresenter = ObjectGetter.GetPresenter<IClickOrderPresenter>();
            orderPresenter.OnOpenOrderUrl(StringTable.GetText2(23862), false);
        }

        public void OnLinkToRenrafen()
        {
            RenrafenData.OpenLinkToRenrafen();
        }
    }
}
