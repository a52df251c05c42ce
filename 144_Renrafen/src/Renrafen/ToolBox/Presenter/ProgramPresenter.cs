/*
 * Runs the whole startup of the desktop application from its command-line arguments. Start reads
 * the fourth argument to tell whether this is a restart, deals with any other running copy, checks
 * COM registration and the IE registry settings, applies the skin, sets global thread, domain and
 * engine state, and asks for the Windows-update check. It refuses to go on while the hosts file
 * points the service host names at 127.0.0.1. It then logs in with the passed user name and hashed
 * password or with the default login, runs the upgrade and the database update, loads base data,
 * stores the local clock's offset from the server time, and starts the main presenter. Any
 * exception is logged and mapped by its message text to a help page, a repair program, an upgrade
 * repair or a plain error box; the finally block calls Application.Exit once Start returns.
 */
using System;
using System.Text;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Engine.WebBrowser;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using System.Net;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Management;
using Top.Api;

using Top.Api.Request;
using Top.Api.Response;
using Autofac;
using System.Threading;
using Renrafen.ToolBox.Business.View;
using System.IO;
using System.Text.RegularExpressions;

using Renrafen.ToolBox.Business.Constants;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Engine.DataOperate;
using Renrafen.ToolBox.Tool.Engine.Operater;
using Renrafen.ToolBox.Service.ToolServer;
using Renrafen.ToolBox.Service.ToolServer.Taobao;

//***
//程序视图控制器类
//***
namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// Holds only the program service; every other presenter and service is fetched through
    /// ObjectGetter at the point of use.
    /// </summary>
    internal class ProgramPresenter : IProgramPresenter
    {
        #region 私有成员变量

        /// <summary>
		/// 程序相关的操作
		/// </summary>
        private IProgramService _programService = null;

        #endregion

        #region 构造函数
        
        /// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="programService">程序相关的操作</param>
        public ProgramPresenter(
            IProgramService programService
            )
        {
            this._programService = programService;
        }

        #endregion

        #region 判断程序是否已在运行
        /// <summary>
        /// 判断程序是否已在运行
        /// </summary>
        /// <param name="restart">是否为重新启动</param>
        /// <returns>需要结束本次启动时返回true</returns>
        private bool JudgeAppIsRun(bool restart)
        {
            // Other copies are found by matching the current process name, so any process started
            // from an executable with the same file name counts, whatever its folder.
            string processName = Process.GetCurrentProcess().ProcessName;
            Process[] processes = Process.GetProcessesByName(processName);
            // More than one process with this name counts as already running, so one other copy
            // alone triggers this.
            if (processes.Length > 1)
            {
                // The current id is skipped in each loop below, so this process never kills or
                // shows itself.
                int currentId = Process.GetCurrentProcess().Id;
                // A normal launch asks the user first; a restart skips the question and closes the
                // other copies straight away.
                if (!restart)
                {
                    DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(
                        "微店上货助理正在运行中，单击“确定”可以重新启动。您确定需要重新启动微店上货助理吗？",
                        "微店上货助理提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    // OK closes the other copies and falls through to return false, so this launch
                    // carries on as the only instance; Button2 makes Cancel the default answer.
                    if (dialogResult == DialogResult.OK)
                    {
                        //结束其他正在运行的实例
                        for (int index = 0; index < processes.Length; index++)
                        {
                            if (processes[index].Id != currentId)
                            {
                                try
                                {
                                    // Kill errors, such as a copy that has already exited or
                                    // access being denied, are swallowed so the remaining copies
                                    // are still tried.
                                    processes[index].Kill();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        //显示已运行的实例
                        for (int index = 0; index < processes.Length; index++)
                        {
                            if (processes[index].Id != currentId)
                            {
                                // Cancel brings the running copy's window up without activating
                                // it, and then this launch stops.
                                WindowsApi.ShowProcess(processes[index], WindowsApi.ShowWindowFlags.SW_SHOWNOACTIVATE);
                            }
                        }
                        Application.Exit();
                        // True tells Start to return at once, and its finally block calls
                        // Application.Exit again.
                        return true;
                    }
                }
                else
                {
                    //结束其他正在运行的实例
                    for (int index = 0; index < processes.Length; index++)
                    {
                        if (processes[index].Id != currentId)
                        {
                            try
                            {
                                processes[index].Kill();
                            }
                            catch
                            {
                            }
                        }
                    }
                    // After a restart, the other copies are killed without asking and startup
                    // continues.
                    return false;
                }
            }
            // Only this process is running, so startup continues.
            return false;
        }
        #endregion

        #region IProgramPresenter 成员

        /// <summary>
		/// 开始
		/// </summary>
		/// <param name="args">运行时带入的参数</param>
        public void Start(string[] args)
        {
            try
            {

                //如果有restart 参数，说明是从updatemanager重新启动的
                bool restart = false;
                // readup is set only by "resetup", while restart is set by both "restart" and
                // "resetup".
                bool readup = false;

                // The flag sits in the fourth argument. For example, args {user, pwd, type,
                // "restart"} gives restart true and readup false, while three or fewer arguments
                // leave both false.
                if (args != null && args.Length >= 4)
                {
                    if (args[3] == "restart" || args[3] == "resetup")
                    {
                        restart = true;
                        if (args[3] == "resetup")
                        {
                            readup = true;
                        }
                    }
                }

                // Runs before anything else, so a launch that is told to stop never touches COM,
                // the registry or the login.
                if (this.JudgeAppIsRun(restart)) {
                    return;
                }

                //如果com组件未正确注册
                if (!this._programService.RegisterCom())
                {
                    // COM registration failed. The user is told to run once as administrator, the
                    // configured RegisterCom URL (or DomainSetting.WWW when the setting is empty)
                    // is opened, and startup stops.
                    DevExpress.XtraEditors.XtraMessageBox.Show(@"请首次使用时，以管理员身份运行本系统，以便系统正确注册所需的COM组件");
                    string url = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "RegisterCom");
                    if (string.IsNullOrEmpty(url))
                        url = Business.IService.DomainSetting.WWW;
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                    return;
                }

                // The IE registry change is optional: on Cancel, or when it fails and the error
                // box is shown, startup still goes on.
                if (this._programService.NeedChangeIEInfo())
                {
                    DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(
                        "为更顺利的使用工具箱的功能，工具箱需要修改您系统注册表的部分IE选项。"+Environment.NewLine
                        +"本次修改并不会给您的系统安全带来不利影响，请放心修改。"+Environment.NewLine+Environment.NewLine
                        +"您确定现在就修改注册表吗？",
                        "修改注册表提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.OK)
                    {
                        if (!this._programService.ChangeIEInfo())
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(
                                "注册表修改失败。" + Environment.NewLine
                                + "请退出360、金山、QQ管家等安全软件后重启工具箱再次尝试。" + Environment.NewLine
                                + "或联系企业QQ(800000000)在线客服，协助您解决问题"
                                );
                        }
                    }
                }
               
              


                //开始
                ISkinPresenter skinPresenter = ObjectGetter.GetPresenter<ISkinPresenter>();
                // The skin is started before Initial and before any login window is created.
                skinPresenter.Start();

                // Initial sets the thread pool limit, the service domains, the engine factories
                // and ToolServer before any login or upgrade call is made.
                this.Initial();

                {
                    string package = "KB3132372";
                    // The handler is attached before the check is started, so a result raised
                    // during the call is not missed; the handler detaches itself after it runs.
                    _programService.ErrorWindowsUpdateIsSetupFinish += new ErrorWindowsUpdateIsSetupFinishHandler(_programService_ErrorWindowsUpdateIsSetupFinish);
                    _programService.ErrorWindowsUpdateIsSetup(package);

                    {
                        IExceptionPresenter exceptionPresenter = ObjectGetter.GetPresenter<IExceptionPresenter>();
                        exceptionPresenter.Start();
                    }
                    
                    

                }
                 
                //检查hosts文件是否可以使用
                if (!this.CheckHostFile())
                {
                    //显示hosts文件设置页面
                    NeedRepairHostsView repairHosts = new NeedRepairHostsView();
                    // The hosts dialog is modal; once it closes, Start returns and the finally
                    // block exits, so the application must be launched again.
                    repairHosts.ShowDialog();
                    return;
                }

                bool logined = false;
                string userName = null;
                string md5Pwd = null;
                // The first two arguments are the user name and the hashed password; with fewer
                // than two, both stay null and only LoginDefault is tried.
                if (args != null)
                {
                    if (args.Length > 1)
                    {
                        userName = args[0];
                        md5Pwd = args[1];
                    }
                }

                //连接数量增大
                //以限制能多个线程同时访问同一个域名的web服务
                if (ServicePointManager.DefaultConnectionLimit < 512)
                {
                    // A limit already at 512 or above is left as it is.
                    ServicePointManager.DefaultConnectionLimit = 512;
                }

                ILoginPresenter loginPresenter = ObjectGetter.GetPresenter<ILoginPresenter>();
                if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(md5Pwd))
                {
                    // Command-line credentials are tried first; if they fail or are missing,
                    // LoginDefault gets a turn.
                    logined = loginPresenter.LoginUseSequence(userName, md5Pwd);
                }

                if (!logined)
                {
                    logined = loginPresenter.LoginDefault();
                }

                // When neither login succeeds, nothing more runs and the finally block closes the
                // application.
                if (logined)
                {
                    //检查系统工具箱是否有新版本，如果有新版本将更新
                    //检查数据库是否有新版本，如果有新版本将更新
                    bool r = false;
                    if (!r)
                    {
                        IUpgradeToolBoxPresenter upgradeToolBoxPresenter = ObjectGetter.GetPresenter<IUpgradeToolBoxPresenter>();
                        // True from the upgrade presenter ends startup here, and the finally block
                        // exits.
                        bool needStop = upgradeToolBoxPresenter.Start();
                        if (needStop)
                        {
                            return;
                        }
                        IUpdateDbPresenter updateDbPresenter = ObjectGetter.GetPresenter<IUpdateDbPresenter>();
                        updateDbPresenter.UpdateDb();
                    }

                    //获取系统基础数据
                    ISysBaseDataPresenter sysBaseDataPresenter = ObjectGetter.GetPresenter<ISysBaseDataPresenter>();
                    // Base data is loaded only after the upgrade and database update have run.
                    sysBaseDataPresenter.Start();

                    //如果要打开某个业务
                    string businessType = "";
                    if (args != null)
                    {
                        if (args.Length > 2)
                        {
                            // The third argument names a business for the main window to open; it
                            // stays empty when absent.
                            businessType = args[2];
                        }
                    }

                    // Runs after base data and before the main window is shown.
                    this.SetTaobaoTimeTs();

                    //展示主界面
                    IMainPresenter maiinPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
                    // "restart" calls Start(type, false, true), "resetup" calls Start(type, true,
                    // false), and a normal launch calls Start(type, false, false).
                    if (restart&&!readup)
                    {
                        maiinPresenter.Start(businessType,readup,true);
                    }
                    else
                    {
                        maiinPresenter.Start(businessType,readup,false);

                    }
                }
            }
            catch (Exception ex)
            {
                // Every startup failure is logged first; the text checks below decide only what
                // the user sees.
                Renrafen.CommonUtil.Log.WriteLog(ex);
                //如果是360引起的克隆类型失败
                if ((ex.Message != null && (ex.Message.IndexOf("无法生成临时类(result=1)") >= 0 || ex.Message.IndexOf("unable to", StringComparison.OrdinalIgnoreCase) >= 0 && ex.Message.IndexOf("(result=1)", StringComparison.OrdinalIgnoreCase) >= 0))
                    || (ex.StackTrace != null && (ex.StackTrace.IndexOf("无法生成临时类(result=1)") >= 0 || ex.StackTrace.IndexOf("unable to", StringComparison.OrdinalIgnoreCase) >= 0 && ex.StackTrace.IndexOf("(result=1)", StringComparison.OrdinalIgnoreCase) >= 0)))
                {
                    // Matched when the message or the stack trace holds the temporary-class text,
                    // or holds both "unable to" and "(result=1)" ignoring case; the user is then
                    // sent to a help page.
                    DevExpress.XtraEditors.XtraMessageBox.Show(@"微店上货助理启动时出现异常，可能是360杀毒、卡巴斯基等安全软件限制了权限导致的。" + Environment.NewLine
                        + "请根据稍后弹出的网页的提示，解决权限不足的问题", "启动失败"
                        );
                    string url = @"http://faq.toolvendor.example/post/1446.html";
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
                else
                {
                    // Failures whose message mentions the database or configuration only get a
                    // closing notice, with no repair attempt.
                    if (ex.Message.IndexOf("数据库") >= 0 || ex.Message.IndexOf("配置") >= 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(@"微店上货助理启动时出现异常，需要立即关闭。" + Environment.NewLine
                            + "您可以联系企业客服QQ：800000000解决问题"
                            );

                    }
                    else
                    {


                        // The repair program is looked for in a Repair folder under the
                        // application directory; when it exists it is used in place of the upgrade
                        // repair below.
                        string repairAppFile = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + @"Repair\Renrafen.AutoRepair.exe";

                        if (File.Exists(repairAppFile))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(@"微店上货助理启动时出现异常，即将进行自动修复。修复完成后即可启动");
                            StartRepairExe(repairAppFile);
                        }
                        else
                        {

                            // Missing-method or failed type-load messages run the upgrade
                            // service's Repare instead of showing the plain error box.
                            if (ex.Message != null && (ex.Message.IndexOf("找不到方法") >= 0 || ex.Message.IndexOf("未能") >= 0 && ex.Message.IndexOf("加载类型") >= 0))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(@"微店上货助理启动出错，即将自动进行升级修复。升级修复后可正常启动");

                                //更新自有工具
                                IUpgradeToolBoxService upgradeToolBoxService = ObjectGetter.GetService<IUpgradeToolBoxService>();
                                upgradeToolBoxService.Repare();
                            }
                            else
                            {
                                // Any other failure shows the exception message as it is.
                                DevExpress.XtraEditors.XtraMessageBox.Show(
    @"微店上货助理启动时出现异常，需要立即关闭。启动失败原因：" + ex.Message, "启动失败"
    );
                            }
                        }
                    }
                }
            }
            finally
            {
                //关闭应用程序
                Application.Exit();
            }
        }

        /// <summary>
        /// The repair program is started as a separate process through the shell; this process does
        /// not wait for it and exits through Start's finally.
        /// </summary>
        private void StartRepairExe(string repairAppFile) {
            Process repairProcess = new Process();
            repairProcess.StartInfo.FileName = repairAppFile;
            repairProcess.StartInfo.UseShellExecute = true;
            repairProcess.Start();

        }

        /// <summary>
        /// Callback for the Windows-update check: when isSetup is true, it shows the titles of the
        /// updates found and opens a help page, and in either case it then removes itself.
        /// </summary>
        void _programService_ErrorWindowsUpdateIsSetupFinish(bool isSetup, string updateTitles)
        {
            try
            {
                if (isSetup)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("您的系统中安装了导致本软件闪退的windows更新补丁" + updateTitles + Environment.NewLine + "建议根据即将打开的帮助链接卸载该补丁，卸载该补丁后不会影响您的系统使用。");
                    string url = @"http://www.pc6.com/infoview/Article_88736.html";
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
                // Removal with a new delegate works because delegates compare equal by target and
                // method.
                _programService.ErrorWindowsUpdateIsSetupFinish -= new ErrorWindowsUpdateIsSetupFinishHandler(_programService_ErrorWindowsUpdateIsSetupFinish);
            }
            catch (Exception ex)
            {
                // Errors here are logged and not rethrown.
                Log.WriteLog(ex);
            }
        }

        #region 判断hosts文件是否可以使用
        /// <summary>
        /// 判断hosts文件是否可以使用
        /// </summary>
        /// <returns></returns>
        private bool CheckHostFile()
        {
            try
            {
                string hostFilePath = Environment.SystemDirectory + "\\Drivers\\etc\\hosts";
                // A missing or empty hosts file counts as usable.
                if (!File.Exists(hostFilePath))
                    return true;
                FileInfo fi = new FileInfo(hostFilePath);
                string curHost = string.Empty;
                using (FileStream fs = fi.OpenRead())
                {
                    int length = (int)fs.Length;
                    if (length > 0)
                    {
                        byte[] bytes = new byte[length];
                        fs.Read(bytes, 0, length);
                        // The file content is decoded with the system's default code page.
                        curHost = System.Text.Encoding.Default.GetString(bytes);
                    }
                    fs.Close();
                }
                if (string.IsNullOrEmpty(curHost))
                    return true;
                string regStr = @"127\.0\.0\.1[\s|\t]*(www|sop|update|service|img|test|pb|tb|yx)\.(toolvendor\.example|toolvendorclub\.example)";
                Regex reg = new Regex(regStr);
                MatchCollection mc = reg.Matches(curHost);
                // One match is enough to report the file as unusable.
                if (mc.Count > 0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("检查hosts文件时出现异常", ex);
            }

            // Reached only after a logged exception, which also counts as usable, so a read error
            // does not block startup.
            return true;
        }
        #endregion

        #region 设置与淘宝的时间差

        private void SetTaobaoTimeTs()
        {
            // Starts at zero, and the offset is stored only when the time request succeeds.
            TimeSpan timeSpan = new TimeSpan(0,0,0);
            TimeGetRequest req = new TimeGetRequest();
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(0, true);
            TimeGetResponse rsp = client.ExecuteWithRetry(req);
            if (!rsp.IsError)
            {
                // The offset is local time minus server time: local 10:00:05 against a server's
                // 10:00:00 gives +5 seconds, stored in the static DefaultAlibabaClient.TIME_SPAN.
                timeSpan = DateTime.Now - DataConvert.ToDateTime(rsp.Time);
                Alibaba.Api.DefaultAlibabaClient.TIME_SPAN = timeSpan;
            }
        }
        #endregion

        #region 初始化一些全局数据

        private void Initial()
        {
            // The thread pool cap is the larger of 10 and the processor count: 4 cores give 10
            // worker and 10 I/O threads, while 16 cores give 16 of each.
            if (10 > Environment.ProcessorCount)
            {
                System.Threading.ThreadPool.SetMaxThreads(10, 10);
            }
            else
            {
                System.Threading.ThreadPool.SetMaxThreads(Environment.ProcessorCount, Environment.ProcessorCount);
            }

            //服务端的基本域名设置
            ApiClient.CloudSnatch.CloudService.Domain = Business.IService.DomainSetting.CloudUrl;
            // Each API client gets its base domain from DomainSetting as a static value, set
            // before any login or upgrade call later in Start.
            ApiClient.NetShop.NetShopService.Domain = Business.IService.DomainSetting.Service;
            ApiClient.Photo.PhotoService.Domain = Business.IService.DomainSetting.IMG;
            ApiClient.Service.UserService.Domain = Business.IService.DomainSetting.Fuwu;
            ApiClient.Upgrade.UpgradeService.Domain = Business.IService.DomainSetting.SJ;
            ApiClient.Item.ItemService.Domain = Business.IService.DomainSetting.SOP;
            // The image-URL transfer domain can be overridden in the configuration; an empty or
            // missing setting falls back to DomainSetting.TransPicUrl.
            string tmpDomain=AppConfig.GetConfig("AppConfig", "Domain", "imgUrlTransfer");
            if (!string.IsNullOrEmpty(tmpDomain))
            {
                ApiClient.TransferImgUrl.TransferUrl.Domain = tmpDomain;
            } else {
                ApiClient.TransferImgUrl.TransferUrl.Domain = Business.IService.DomainSetting.TransPicUrl;
            }
            ApiClient.TopPicMove.TopPicMoveService.Domain = Business.IService.DomainSetting.OneKeyUpload;

            //引擎层
            BaseEngine.Initial(
                new Tool.Engine.DataOperate.DataOperateFactory(),
                new Tool.Engine.Operater.UploaderFactory(),
                new Tool.Engine.Operater.GatherFactory()
                );

            WebBrowserDisposer.StartWebBrowserDisposer();

            // ToolServer is filled last, after the engine factories and the web browser disposer
            // are in place.
            this.InitialToolServer();
        }

        #region 初始化ToolServer
        /// <summary>
        /// 初始化ToolServer
        /// </summary>
        private void InitialToolServer()
        {
            // Each dependency is resolved from the Autofac container held by ObjectGetter; Resolve
            // throws for an unregistered service, and Start's catch block then handles the
            // exception.
            IBaseData baseData = ObjectGetter.Container.Resolve<IBaseData>();
            IProductData productData = ObjectGetter.Container.Resolve<IProductData>();
            IShopData shopData = ObjectGetter.Container.Resolve<IShopData>();
            IConfigData configData = ObjectGetter.Container.Resolve<IConfigData>();
            ISysData coreSysData = ObjectGetter.Container.Resolve<ISysData>();
            IAPITaobao taobaoAPI = ObjectGetter.Container.Resolve<IAPITaobao>();
            IAPIPaipai paipaiAPI = ObjectGetter.Container.Resolve<IAPIPaipai>();
            IAPIAmazon jdAPI = ObjectGetter.Container.Resolve<IAPIAmazon>();
            IRenrafenData renrafenData = ObjectGetter.Container.Resolve<IRenrafenData>();
            Tool.ICloudSnatch cloudSnatch = ObjectGetter.Container.Resolve<Tool.ICloudSnatch>();
            IAPIVDianItem vDianAPI = ObjectGetter.Container.Resolve<IAPIVDianItem>();
            IAPIQuaveZaItem youZAPI = ObjectGetter.Container.Resolve<IAPIQuaveZaItem>();
            IAPIHuiMaiItem huiMaiAPI = ObjectGetter.Container.Resolve<IAPIHuiMaiItem>();
            IAPIMGJItem mgjAPI = ObjectGetter.Container.Resolve<IAPIMGJItem>();
            IAPISSFX ssfxAPI = ObjectGetter.Container.Resolve<IAPISSFX>();
            IAPIMGJXDItem mgjxdAPI = ObjectGetter.Container.Resolve<IAPIMGJXDItem>();
            IAPIFCCItem fccAPI = ObjectGetter.Container.Resolve<IAPIFCCItem>();

            // Initial receives the seventeen resolved services in its parameter order, and the
            // four further APIs below are set as static properties afterwards.
            Tool.ToolServer.Initial(baseData, productData, shopData, configData, coreSysData, taobaoAPI,
                paipaiAPI, jdAPI, renrafenData, cloudSnatch, vDianAPI, youZAPI, huiMaiAPI, mgjAPI, ssfxAPI,mgjxdAPI,fccAPI);
            Tool.ToolServer.Youp = ObjectGetter.Container.Resolve<IAPIYupoo>();
            Tool.ToolServer.Alibaba = ObjectGetter.Container.Resolve<IAPIAlibaba>();
            Tool.ToolServer.UpgradeToolDb = ObjectGetter.Container.Resolve<IUpgradeToolDb>();
            Tool.ToolServer.QQ = ObjectGetter.Container.Resolve<IAPIQQ>();
        }
        #endregion

        #endregion

        #endregion
    }
}
