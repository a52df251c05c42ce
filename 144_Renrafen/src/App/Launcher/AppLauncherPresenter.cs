/*
 * Drives application startup from the command line through to the main window. Start first handles
 * other running copies of the program, registers COM components and may adjust the browser
 * registry settings. It then starts the skin manager, sets global parameters and service domains,
 * hooks a one-shot update callback and checks the hosts file. Next it logs in, runs the install
 * check, database upgrade and finish presenter, syncs the clock offset and opens the main
 * presenter. Arguments are positional: 0 password hash, 1 account, 2 url, 3 repair mode.
 * Exceptions are logged, matched to a message by their text, and Application.Exit runs on every
 * path.
 */
using System;
using IService = Renrafen.ToolBox.IService;
using DomainSetting = Renrafen.ToolBox.Business.IService.DomainSetting;
using System.Text.RegularExpressions;
using System.Windows.Forms;
 
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Engine.DataOperate;
using Renrafen.ToolBox.Tool.Engine.Operater;
using Renrafen.ToolBox.IPresenter;
using DevExpress.XtraEditors;
using Top.Api.Request;
using Top.Api.Response;
using Alibaba.Api;
using DbServer = Renrafen.ToolBox.Tool.IBaseData;
using ProductServer = Renrafen.ToolBox.Tool.IProductData;
using ShopServer = Renrafen.ToolBox.Tool.IShopData;
using ConfigDataServer = Renrafen.ToolBox.Tool.IConfigData;
using SysDataServer = Renrafen.ToolBox.Tool.ISysData;
using ApiTaobaoServer = Renrafen.ToolBox.Tool.IAPITaobao;
using ApiPaiPaiServer = Renrafen.ToolBox.Tool.IAPIPaipai;
using ApiAmazonServer = Renrafen.ToolBox.Tool.IAPIAmazon;
using RenrafenServer = Renrafen.ToolBox.Tool.IRenrafenData;
using CloudSnatchServer = Renrafen.ToolBox.Tool.ICloudSnatch;
using ApiVDIanServer = Renrafen.ToolBox.Tool.IAPIVDianItem;
using ApiQuaveZaServer = Renrafen.ToolBox.Tool.IAPIQuaveZaItem;
using ApiHuiMaiServer = Renrafen.ToolBox.Tool.IAPIHuiMaiItem;
using ApiMGJServer = Renrafen.ToolBox.Tool.IAPIMGJItem;
using ApiSSFXServer = Renrafen.ToolBox.Tool.IAPISSFX;
using ApiMGJXDServer = Renrafen.ToolBox.Tool.IAPIMGJXDItem;
using ApiFCCServer = Renrafen.ToolBox.Tool.IAPIFCCItem;
using ApiPddServer = Renrafen.ToolBox.Tool.IAPIPDDItem;
using ApiYupooServer = Renrafen.ToolBox.Tool.IAPIYupoo;
using ApiSourcingAlibabaServer = Renrafen.ToolBox.Tool.IAPIAlibaba;
using UpgradeDbServer = Renrafen.ToolBox.Tool.IUpgradeToolDb;
using Renrafen.ToolBox.Business;
using Renrafen.ApiClient.Service;
using Renrafen.ApiClient.Upgrade;
using Renrafen.ApiClient.Item;
using Renrafen.ApiClient.CloudSnatch;
using Renrafen.ApiClient.Photo;
using Renrafen.ApiClient.TransferImgUrl;
using Renrafen.ApiClient.TopPicMove;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.NetShop;
using Renrafen.ToolBox.Business.View;

namespace App.Launcher
{
    /// <summary>
    /// 程序入口处理器
    /// </summary>
    internal class AppLauncherPresenter : IProgramPresenter, IPresenterBase
    {
        /// <summary>
        /// Browser configuration service from the constructor. Start uses it for COM registration,
        /// the registry check and change, and the update-check event, whose handler later
        /// unsubscribes itself from it.
        /// </summary>
        private BrowserConfig.IBrowserConfigService iModule;

        /// <summary>
        /// 初始化一个新的实例
        /// </summary>
        /// <param name="aIModule">浏览器配置服务</param>
        public AppLauncherPresenter(BrowserConfig.IBrowserConfigService aIModule)
        {
            iModule = null;

            iModule = aIModule;
        }

        /// <summary>
        /// 是否已经有该应用程序的进程存在
        /// 返回值：true：存在；false：不存在
        /// </summary>
        private bool CheckAppProcessIsExited(bool aCreatePresenter)
        {
            // ProcessName has no extension. GetProcessesByName returns every process with that
            // name, this one included, which is why each loop below skips the current Id.
            string currentExeName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            System.Diagnostics.Process[] pArr = System.Diagnostics.Process.GetProcessesByName(currentExeName);

            // The process list includes this instance, so this branch needs at least one other
            // process with the same name; with none, startup continues without prompting.
            if (pArr.Length > 1)
            {
                // Outside repair mode the user is asked what to do. In repair mode
                // (aCreatePresenter true) the other copies are killed without asking.
                if (!aCreatePresenter)
                {
                    // Button2 (Cancel) is the default, so pressing Enter keeps the running copies
                    // and ends this one.
                    System.Windows.Forms.DialogResult msgDr = DevExpress.XtraEditors.XtraMessageBox.Show(
                        "检测到已经有该程序的进程存在，是否关闭这些进程，继续运行该程序",
                        "关闭所有进程",
                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button2);

                    // On OK each other copy is killed and any failure from Kill is ignored.
                    // Control then reaches the final return false, so startup goes on.
                    if (msgDr == System.Windows.Forms.DialogResult.OK)
                    {
                        for (int i = 0; i < pArr.Length; i++)
                        {
                            if (pArr[i].Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                            {
                                try
                                {
                                    pArr[i].Kill();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        // On Cancel the other copies' windows are shown without taking focus. This
                        // instance then asks to exit and returns true, which makes Start stop at
                        // once.
                        for (int i = 0; i < pArr.Length; i++)
                        {
                            if (pArr[i].Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                            {
                                WindowsApi.ShowProcess(pArr[i], WindowsApi.ShowWindowFlags.SW_SHOWNOACTIVATE);
                            }
                        }

                        // Start's finally block calls Application.Exit again after this method
                        // returns true.
                        Application.Exit();
                        return true;
                    }
                }
                else
                {
                    // In repair mode other copies are killed silently and startup continues.
                    for (int i = 0; i < pArr.Length; i++)
                    {
                        if (pArr[i].Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                        {
                            try
                            {
                                pArr[i].Kill();
                            }
                            catch
                            {
                            }
                        }
                    }

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// 程序启付并传值
        /// </summary>
        public void Start(string[] args)
        {
            try
            {
                #region 杀死所有该进程
                // Repair mode comes from the fourth argument. For example, args {hash, user, "",
                // "RepareByLink"} sets createPresenter and clearLastRepaire to true, while
                // "Repare" sets only createPresenter. Any other value, or fewer than four
                // arguments, leaves both false.
                bool createPresenter = false;

                bool clearLastRepaire = false;
                if (args != null
                    && args.Length >= 4
                    && (
                    args[3] == "Repare"
                    || args[3] == "RepareByLink")
                    )
                {
                    createPresenter = true;
                    if (args[3] == "RepareByLink")
                    {
                        clearLastRepaire = true;
                    }
                }
                // This is true only when the user chose Cancel in the duplicate-process prompt.
                if (CheckAppProcessIsExited(createPresenter))
                {
                    //有该进程了
                    return;
                }
                #endregion

                //注册组件
                if (!iModule.RegisterCom())
                {
                    // If registration fails, startup stops after the message and the web page is
                    // opened. The finally block still exits the application.
                    DevExpress.XtraEditors.XtraMessageBox.Show("注册COM组件失败，请管理员权限运行环保助手。");

                    //打开网站
                    string url = Renrafen.CommonUtil.AppConfig.GetConfig("Remoting", "Service", DomainSetting.WebUrl);
                    // An empty config value falls back to DomainSetting.WebUrl, which is also the
                    // default passed to GetConfig.
                    if(string.IsNullOrEmpty(url))
                        url = DomainSetting.WebUrl;

                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                    return;
                }

                //修改浏览器模式
                if (iModule.NeedChangeIEInfo())
                {
                    // The prompt appears only when the service reports that a change is needed.
                    // Cancel, or a failed change, only shows a message, and startup continues
                    // either way.
                    DialogResult aDr = DevExpress.XtraEditors.XtraMessageBox.Show
                        (
                        "更新助手浏览器内核需要设置注册表，"
                        + System.Environment.NewLine
                        + "如果出现同步taobao.hk商品不成功请设置后重启软件！"
                        + System.Environment.NewLine
                        + System.Environment.NewLine
                        + "现在设置吗?",
                        "浏览器更新设置",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question
                        );
                    if (aDr == DialogResult.OK)
                    {
                        if (!iModule.ChangeIEInfo())
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show
                            (
                                "设置失败"
                                + System.Environment.NewLine
                                + "请手动设置浏览器注册表为兼容模式"
                                + System.Environment.NewLine
                                + "请查看相关安装文档。"
                            );
                        }
                    }
                }

                //初始化皮肤
                SkinManagement.ISkinManager aMain = ObjectGetter.GetPresenter<SkinManagement.ISkinManager>();
                // The skin manager starts before login. The same instance gets OnChangeSkin after
                // login, once the user's saved skin can be read.
                aMain.Start();

                //初始化参数
                InitlizeParam();

                //检查更新
                string aMessage = "检查到客户端需要更新！";
                // The handler is subscribed before ErrorWindowsUpdateIsSetup is called, so a
                // callback raised during that call is still handled. The handler removes itself
                // after its first run.
                iModule.ErrorWindowsUpdateIsSetupFinish += new IService.ErrorWindowsUpdateIsSetupFinishHandler(OnErrorWindowsUpdateIsSetupFinish);
                iModule.ErrorWindowsUpdateIsSetup(aMessage);

                // 初始化窗体
                App.ConfirmDialogs.BackgroundPresenter aasta = ObjectGetter.GetPresenter<App.ConfirmDialogs.BackgroundPresenter>();
                aasta.Start();

                // False means the hosts file holds the marker block. The repair dialog is then
                // shown modally and Start returns, and the finally block exits.
                if (!DetectDotNet())
                {
                    NeedRepairHostsView uiShowDlg = new NeedRepairHostsView();
                    uiShowDlg.ShowDialog();
                    return;
                }

                //登录
                bool isLogin = false;
                string account = null;
                string pwdMd5 = null;
                if (args != null && args.Length > 1)
                {
                    // Login from the command line needs both arguments to be non-empty. With a
                    // single argument, or empty strings, only the login form is used.
                    pwdMd5 = args[0];
                    account = args[1];
                }
                // This only raises the process-wide outbound HTTP connection limit to 512 and
                // never lowers it. It is set before the login presenter is created.
                if (System.Net.ServicePointManager.DefaultConnectionLimit < 512)
                {
                    System.Net.ServicePointManager.DefaultConnectionLimit = 512;
                }

                App.Login.Presentation.ILoginPresenter aLogin = ObjectGetter.GetPresenter<App.Login.Presentation.ILoginPresenter>();
                if (!string.IsNullOrEmpty(pwdMd5) && !string.IsNullOrEmpty(account))
                {
                    // If the command-line login fails, isLogin stays false and the form is shown
                    // as a fallback.
                    isLogin = aLogin.LoginUseSequence(account, pwdMd5);
                }

                if (!isLogin)
                {
                    isLogin = aLogin.LoginUseForm();
                }

                // If the form login also fails, none of the post-login steps run and the finally
                // block exits the application.
                if (isLogin)
                {
                    // The user's saved skin defaults to "Blue". Reading it relies on the
                    // ToolServer set up by InitlizeParam earlier in Start.
                    string skinName = ToolServer.ConfigData.GetUserConfig("TOOLBOX_SYS_SERVER", "COMMON_CONFIG_GROUP", "Skins", "Blue");
                    aMain.OnChangeSkin(skinName);

                    #region 分析用户信息
                    bool isDisable = false;
                    if (!isDisable)
                    {
                        //检测版本是否有更新（安装完整工具）
                        StartupCheck.IStartupCheckPresenter aInstall = ObjectGetter.GetPresenter<StartupCheck.IStartupCheckPresenter>();
                        // True ends startup here, so the database upgrade and the main window are
                        // skipped, and the finally block exits.
                        bool isInstall = aInstall.Start();
                        if (isInstall)
                        {
                            return;
                        }

                        DatabaseUpdate.IDatabaseUpdatePresenter aUpgrade = ObjectGetter.GetPresenter<DatabaseUpdate.IDatabaseUpdatePresenter>();
                        aUpgrade.UpdateDb();
                    }

                    Presenters.Finish.IFinishPresenter aAnalysis = ObjectGetter.GetPresenter<Presenters.Finish.IFinishPresenter>();
                    aAnalysis.Start();
                    
                    #endregion

                    //可以直接打开采集箱
                    string url = "";
                    // The optional third argument is a url that the main presenter opens at start.
                    // Without it an empty string is passed.
                    if (args != null && args.Length > 2)
                    {
                        url = args[2];
                    }

                    //校正服务器时间
                    CheckedExpireDate();

                    App.Main.Presentation.IMainPresenter aMakePho = ObjectGetter.GetPresenter<App.Main.Presentation.IMainPresenter>();
                    // The flags map from the mode as follows: "Repare" gives (url, false, true),
                    // "RepareByLink" gives (url, true, false), and no mode gives (url, false,
                    // false).
                    if (createPresenter && !clearLastRepaire)
                    {
                        aMakePho.Start(url, clearLastRepaire, true);
                    }
                    else
                    {
                        aMakePho.Start(url, clearLastRepaire, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged first. It is then sorted by searching both Message and
                // StackTrace for known text.
                Renrafen.CommonUtil.Log.WriteLog(ex);

                // A refused connection matches either the Chinese text alone or both English
                // phrases together. It shows a maintenance message and opens a support chat page
                // in the default browser.
                if ((ex.Message != null
                    && (
                    ex.Message.IndexOf("由于目标计算机积极拒绝，无法连接") >= 0
                    || (
                    ex.Message.IndexOf("Unable to connect to the remote server", System.StringComparison.OrdinalIgnoreCase) >= 0
                    && ex.Message.IndexOf("No connection could be made because the target machine actively refused it", System.StringComparison.OrdinalIgnoreCase) >= 0
                    )))
                    || (ex.StackTrace != null
                    && (
                    ex.StackTrace.IndexOf("由于目标计算机积极拒绝，无法连接") >= 0
                    || (
                    ex.StackTrace.IndexOf("Unable to connect to the remote server", System.StringComparison.OrdinalIgnoreCase) >= 0
                    && ex.StackTrace.IndexOf("No connection could be made because the target machine actively refused it", System.StringComparison.OrdinalIgnoreCase) >= 0
                    )))
                    )
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("服务器维护中，请您稍后重试！" + Environment.NewLine + "如果长时间无法连接服务器，请联系客服进行修复。", "操作提示");
                    
                    UrlUtil.OpenUrlUseDefaultBrowser("http://chat65.live800.com/live800/chatClient/chatbox.jsp?companyID=YOUR_COMPANY_ID&configID=YOUR_CONFIG_ID&jid=YOUR_JID&enterurl=http%3A%2F%2Fdownload.example%2Fsoft%2F");
                }
                else if (ex.Message.IndexOf("修改数据库发生异常") >= 0
                    || ex.Message.IndexOf("修改数据库发生异常") >= 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("修改数据库发生异常！" + Environment.NewLine + "请先关闭运行、重启计算机后再尝试修复。");
                }
                else
                {
                    // For any other error, if the repair batch file exists under RepairTool in the
                    // app directory, the user is told to repair and the script is launched.
                    string resetSoftBatFile = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "RepairTool\\requestRepairSoft.bat";
                    if (System.IO.File.Exists(resetSoftBatFile))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("您需要修复程序运行环境，否则无法正常使用！请认真选择修复项运行才能实现修复成功。");
                        RunRepairProgramExe(resetSoftBatFile);
                    }
                    else
                    {
                        // Without the script, request-failure text (Chinese, or the English phrase
                        // together with HTTP code 503) shows a maintenance message and calls the
                        // upgrade service's Repare. All other errors show a generic message with
                        // ex.Message.
                        if (ex.Message != null
                            && (
                            ex.Message.IndexOf("无法完成请求操作") >= 0
                            || (
                            ex.Message.IndexOf("Unable to complete the requested operation") >= 0
                            && ex.Message.IndexOf("HTTP code 503") >= 0
                            )))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("服务器维护中，请您稍后重试！如果长时间无法连接服务器，请联系客服进行修复。");

                            Services.Upgrade.IToolUpgradeService aasra = ObjectGetter.GetService<Services.Upgrade.IToolUpgradeService>();
                            aasra.Repare();
                        }
                        else
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("程序发生未知异常（" + ex.Message, "操作提示");
                        }
                    }
                }
            }
            finally
            {
                // This runs on every path: a normal finish after the main presenter's Start
                // returns, each early return, and after a handled exception.
                Application.Exit();
            }
        }

        /// <summary>
        /// 打开修复工具进行修复
        /// </summary>
        private void RunRepairProgramExe(string aExeFile)
        {
            // UseShellExecute lets the shell run the .bat file. The process is started and not
            // waited on.
            System.Diagnostics.Process repairProcess = new System.Diagnostics.Process();
            repairProcess.StartInfo.FileName = aExeFile;
            repairProcess.StartInfo.UseShellExecute = true;
            repairProcess.Start();
        }

        /// <summary>
        /// 错误更新回调
        /// </summary>
        private void OnErrorWindowsUpdateIsSetupFinish(bool aExistsUpdate, string aNewVersion)
        {
            try
            {
                // When an update exists, the user is told the new version cannot be installed over
                // the old one and the download page is opened. Otherwise nothing is shown.
                if (aExistsUpdate)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show
                        (
                        "新版本不能手动更新，新版" + aNewVersion
                        + System.Environment.NewLine
                        + "请先卸载原有版本再重新安装最新版！"
                        );

                    string downloadUrl =
                        "http://download.example/soft/";
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(downloadUrl);
                }
                // Removing a new delegate instance works because delegate equality compares target
                // and method. This makes the subscription from Start one-shot.
                iModule.ErrorWindowsUpdateIsSetupFinish -= new IService.ErrorWindowsUpdateIsSetupFinishHandler(OnErrorWindowsUpdateIsSetupFinish);
            }
            catch (System.Exception ex)
            {
                // Errors are only logged, so a failure in this callback does not reach the code
                // that raised the event.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 检测系统hosts文件中是否存在需要修复的标记
        /// </summary>
        /// <returns>返回值：true：不需要修复或出现异常；false：需要修复hosts文件</returns>
        private bool DetectDotNet()
        {
            try
            {
                // The hosts file lives under the system directory's drivers\etc. If it is missing,
                // the method reports that no repair is needed.
                string hostFileName = System.Environment.SystemDirectory + "\\drivers\\etc\\hosts";
                if (!System.IO.File.Exists(hostFileName))
                {
                    return true;
                }

                System.IO.FileInfo aHostFile = new System.IO.FileInfo(hostFileName);
                string fileContent = string.Empty;
                using (System.IO.FileStream aStream = aHostFile.OpenRead())
                {
                    // The whole file is read in one call and decoded with Encoding.Default. An
                    // empty file leaves fileContent empty, which returns true below.
                    int aSize = (int)(aStream.Length);
                    if (aSize > 0)
                    {
                        byte[] dataArray = new byte[aSize];
                        aStream.Read(dataArray, 0, aSize);

                        fileContent = System.Text.Encoding.Default.GetString(dataArray);
                    }

                    aStream.Close();
                }

                if (string.IsNullOrEmpty(fileContent))
                {
                    return true;
                }

                // This matches only an empty marker block: "##renrafen_start", a newline, optional
                // whitespace, then "##renrafen_end". A block with any non-blank line between the
                // markers does not match.
                const string pattern = @"(?<Content>\s*##renrafen_start\n\s*##renrafen_end)";
                System.Text.RegularExpressions.Regex aRegex = new System.Text.RegularExpressions.Regex(pattern);

                System.Text.RegularExpressions.MatchCollection matches = aRegex.Matches(fileContent);
                if (matches.Count > 0)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                // Any read or parse error returns true, so a problem reading the hosts file never
                // blocks startup.
                Renrafen.CommonUtil.Log.WriteLog("检测.NET环境异常！", ex);
                return true;
            }
        }

        /// <summary>
        /// 校正服务器时间
        /// </summary>
        private void CheckedExpireDate()
        {
            //获得误差时间
            TimeSpan TimeSpan = new TimeSpan(0, 0, 0);
            // Fetches the server time and stores the offset as local time minus server time. For
            // example, local 12:00:05 against server 12:00:00 gives a 5-second TIME_SPAN. On an
            // error response the previous TIME_SPAN is kept, and exceptions go to Start's catch.
            TimeGetRequest request = new TimeGetRequest();
            ShopApi.ShopClient d_firstClient = ShopClients.ClientFactory.CreateClientAlibabaWithIP(0, true);
            TimeGetResponse response = d_firstClient.Execute<TimeGetResponse>(request);

            if (!response.IsError)
            {
                TimeSpan = System.DateTime.Now - DataConvert.ToDateTime(response.Time);
                DefaultAlibabaClient.TIME_SPAN = TimeSpan;
            }
        }

        /// <summary>
        /// 初始化全局参数
        /// </summary>
        private void InitlizeParam()
        {
            //设定线程池最大线程数（根据CPU核数进行设定，至少为10）
            int workerCount = 10 > System.Environment.ProcessorCount ? 10 : System.Environment.ProcessorCount;
            // The thread count is the larger of 10 and the core count: 4 cores gives 10 and 16
            // cores gives 16. The same value is used for both worker and I/O completion threads.
            System.Threading.ThreadPool.SetMaxThreads(workerCount, workerCount);

            //设置Web引用链接
            CloudService.Domain = DomainSetting.CloudUrl;
            // Each service client's static Domain must be set before any request goes through it.
            // That is why this runs before login.
            NetShopService.Domain = DomainSetting.Service;
            PhotoService.Domain = DomainSetting.IMG;
            UserService.Domain = DomainSetting.ServiceHostUrl;
            UpgradeService.Domain = DomainSetting.SjUrl;
            ItemService.Domain = DomainSetting.SopUrl;
            // A non-empty "Remoting/TransferPicUrl" config value overrides
            // DomainSetting.TransPicUrl.
            string aTransferPicUrl = AppConfig.GetConfig("Remoting", "TransferPicUrl", "");
            if(!string.IsNullOrEmpty(aTransferPicUrl))
                TransferUrl.Domain = aTransferPicUrl;
            else
                TransferUrl.Domain = DomainSetting.TransPicUrl;
            TopPicMoveService.Domain = DomainSetting.OneKeyUpload;

            //初始化采集引擎参数
            BaseEngine.Initial(new DataOperateFactory(), new UploaderFactory(), new GatherFactory());

            //开启上传多余的WEBBROWSER实例处理器
            WebBrowserDisposer.StartWebBrowserDisposer();

            // This runs last, after the engine factories and the WebBrowser disposer are in place.
            InitlizeWebService();
        }

        /// <summary>
        /// 初始化WebService服务
        /// </summary>
        private void InitlizeWebService()
        {
            #region 初始化采集功能模块
            //初始化后台管理功能
            DbServer aBaseServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<DbServer>();
            // Each tool service interface is resolved from the shared container, one instance per
            // interface.
            ProductServer productServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ProductServer>();
            ShopServer shopServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ShopServer>();
            ConfigDataServer configServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ConfigDataServer>();
            SysDataServer sysServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<SysDataServer>();

            ApiTaobaoServer aTaobaoApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiTaobaoServer>();
            ApiPaiPaiServer aPaiPaiApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiPaiPaiServer>();
            ApiAmazonServer aAmazonApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiAmazonServer>();
            RenrafenServer aRenrafenApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<RenrafenServer>();
            CloudSnatchServer aCloudSnatchApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<CloudSnatchServer>();
            ApiVDIanServer aVDIanApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiVDIanServer>();
            ApiQuaveZaServer aQuaveZaApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiQuaveZaServer>();
            ApiHuiMaiServer aHuiMaiApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiHuiMaiServer>();
            ApiMGJServer aMGJApiServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiMGJServer>();
            ApiSSFXServer aApiSSFXServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiSSFXServer>();
            ApiMGJXDServer aApiMGJXDServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiMGJXDServer>();
            ApiFCCServer aApiFCCServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiFCCServer>();
            ApiPddServer aApiPddServer = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiPddServer>();

            // Initial takes 18 services by position. Adding or reordering one means matching the
            // parameter order exactly.
            ToolServer.Initial(
                aBaseServer,
                productServer, 
                shopServer, 
                configServer, 
                sysServer, 
                aTaobaoApiServer, 
                aPaiPaiApiServer, 
                aAmazonApiServer, 
                aRenrafenApiServer,
                aCloudSnatchApiServer,
                aVDIanApiServer,
                aQuaveZaApiServer,
                aHuiMaiApiServer,
                aMGJApiServer,
                aApiSSFXServer,
                aApiMGJXDServer,
                aApiFCCServer,
                aApiPddServer);

            // These four services are not part of Initial and are set as separate ToolServer
            // properties after it.
            ToolServer.Youp = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiYupooServer>();
            ToolServer.Alibaba = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<ApiSourcingAlibabaServer>();
            ToolServer.UpgradeToolDb = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<UpgradeDbServer>();

            ToolServer.QQ = Renrafen.ToolBox.Common.ObjectGetter.Container.Resolve<Renrafen.ToolBox.Tool.IAPIQQ>();
            #endregion
        }
    }
}
