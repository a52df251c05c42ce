/*
 * Serves the toolbox tools as one entry point for picture space, tool setup and opening, service
 * charge checks, usage analytics, gather keywords and picture moves. Most calls are forwarded to
 * the injected services and presenters, or to static API clients keyed by
 * CurrentLoginUser.Sequence. Charge results feed two dictionaries through SetServiceIsOrder, which
 * GetUserService and IsShowTryUse call; ServiceIsOrder and GetServiceVerNum read them, so they
 * report false and 0 until one of those calls succeeds for the code. Tool opening has two steps:
 * NeedSetupTool only asks the download presenter about pending or running downloads, and SetupTool
 * also starts the downloads and opens the download tool.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    /// <summary>
    /// Keeps charge results per instance in the two dictionaries and the cached upload domain, so
    /// callers must reuse one instance to see earlier results.
    /// </summary>
    class RenrafenData : IRenrafenData
    {
        private IRenrafenDataService _renrafenDataService = null;
        private IMainService _mainService = null;
        private IChargePresenter _chargePresenter = null;
        private IDownOrUpgradeToolPresenter _downloadOrUpdatePresenter = null;
        private IAssemblyLoaderPresenter _assemblyLoaderPresenter = null;
        /// <summary>
        /// Domain used by the sort-relation and keyword uploads; it is filled from
        /// DomainSetting.SOP on first use and reused after that.
        /// </summary>
        private string _dominName = string.Empty;
        /// <summary>
        /// 服务编码-启动服务编码
        /// </summary>
        private Dictionary<string, string> _dicServiceIsOrder = null;
        /// <summary>
        /// 启动服务编码
        /// </summary>
        private Dictionary<string, int> _dicOrderServiceNum = null;
        public RenrafenData(IRenrafenDataService renrafenDataService, IMainService mainService,
            IChargePresenter chargePresenter, IDownOrUpgradeToolPresenter downloadOrUpdatePresenter,
            IAssemblyLoaderPresenter assemblyLoaderPresenter)
        {
            this._renrafenDataService = renrafenDataService;
            this._chargePresenter = chargePresenter;
            this._mainService = mainService;
            this._downloadOrUpdatePresenter = downloadOrUpdatePresenter;
            this._assemblyLoaderPresenter = assemblyLoaderPresenter;
            // Both lookups start empty, so ServiceIsOrder is false and GetServiceVerNum is 0 until
            // a charge query fills them.
            this._dicServiceIsOrder = new Dictionary<string,string>();
            this._dicOrderServiceNum = new Dictionary<string, int>();
        }
        #region 图片空间相关
        public Pic_directory GetPicDirectoryById(int directoryId)
        {
            return this._renrafenDataService.GetPicDirectoryById(directoryId);
        }
        public System.Collections.Generic.IList<Pic_directory> GetPicDirectoryByParentId(int parentDirectoryId)
        {
            return this._renrafenDataService.GetPicDirectoryByParentId(parentDirectoryId);
        }
        public System.Data.DataTable GetAllPicDirectoryDt()
        {
            return this._renrafenDataService.GetAllPicDirectoryDt();
        }
        public System.Collections.Generic.IList<Pic_directory> GetAllPicDirectory()
        {
            return this._renrafenDataService.GetAllPicDirectory();
        }
        /// <summary>
        /// Picture uploads and space queries call the static photo API with the login sequence
        /// instead of the injected data service.
        /// </summary>
        public Renrafen.ApiClient.Photo.AddPictureResponse AddNetPicture(int picDirectoryId, string picUrl, string picName)
        {
            return Renrafen.ApiClient.Photo.PhotoService.AddNetPicture(CurrentLoginUser.Sequence, picDirectoryId, picUrl, picName);
        }
        public Renrafen.ApiClient.Photo.AddPictureResponse AddUserLocalPicture(int picDirectoryId, byte[] img, string picName, string extension)
        {
           return Renrafen.ApiClient.Photo.PhotoService.AddUserLocalPicture(CurrentLoginUser.Sequence, picDirectoryId, img,picName,extension);
        }
        public Renrafen.ApiClient.Photo.GetRemainPicSpaceResponse GetRemainPicSpace()
        {
            return Renrafen.ApiClient.Photo.PhotoService.GetRemainPicSpace(CurrentLoginUser.Sequence);
        }
        public string GetPhotoSpaceUrl()
        {
            // Uses DomainSetting.IMG when the photo service has no domain, then appends
            // loginSequence so the page is tied to the current login.
            string url = Renrafen.ApiClient.Photo.PhotoService.Domain;
            if (string.IsNullOrEmpty(url))
            {
                url = DomainSetting.IMG;
            }
            url = UrlUtil.AddParmToUrl(url, "loginSequence", Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
            return url;
        }
        public void UpdatePicDirectoryToLocal()
        {
            this._renrafenDataService.UpdatePicDirectoryToLocal();
        }
        #endregion

        #region 工具使用
        public void OpenOrderServicePage(string toolCode)
        {
            string url = this.GetOrderServicePage(toolCode);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        public string GetOrderServicePage(string toolCode)
        {
            // Reads the base address from the AppConfig section and appends secId and serviceCode,
            // so the page is tied to both the login and the tool code.
            string url = AppConfig.GetConfig("AppConfig", "Url", "OrderService");
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            url = UrlUtil.AddParmToUrl(url, "serviceCode", toolCode);
            return url;
        }
        public bool AllowUse(string toolCode, string toolName)
        {
            return this._chargePresenter.AllowUse(toolCode, toolName);
        }
        public Renrafen.ApiClient.Service.GetUserServiceResponse GetUserService(string serviceCode, bool needTodayUseCount)
        {
            Renrafen.ApiClient.Service.GetUserServiceResponse res = this._chargePresenter.GetUserService(serviceCode, needTodayUseCount);
            // Only a successful response is cached: res.ServiceCode becomes the order code and
            // VersionNum, converted with DataConvert.ToInt, its version.
            if (!res.IsError)
            {
                this.SetServiceIsOrder(serviceCode, res.ServiceCode, DataConvert.ToInt(res.VersionNum));
            }
            return res;
        }
        public Renrafen.ApiClient.Service.UpdateServiceUseRecordResponse UpdateServiceUseRecord(string serviceCode, string serviceName, int useNum)
        {
            return Renrafen.ApiClient.Service.UserService.UpdateServiceUseRecord(CurrentLoginUser.Sequence, serviceCode, serviceName, useNum);
        }
        public void OpenOrderServiceWindow(string serviceCode, string serviceName)
        {
            this._chargePresenter.OpenOrderServiceWindow(serviceCode, serviceName);
        }
        public void OpenLinkToRenrafen()
        {
            try
            {
                // Falls back to a built-in address when the configured link is empty.
                string url = AppConfig.GetConfig("AppConfig", "Url", "LinkToRenrafen");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://www.toolvendor.example";
                }
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
            catch (Exception er)
            {
                CommonUtil.Log.WriteLog(er);
                string tipMsg = "启动QQ失败，请确认您已经安装了QQ程序。";
                DevExpress.XtraEditors.XtraMessageBox.Show(tipMsg, "工具箱提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        public Renrafen.ApiClient.Response.SortMapping.UserSortRelUploadResponse UploadUserSortRel(int ordinarySortId, int destinationSortId)
        {
            // The domain is resolved once; later uploads reuse the cached value.
            if (string.IsNullOrEmpty(this._dominName))
            {
                this._dominName = DomainSetting.SOP;
            }
            Renrafen.ApiClient.Request.SortMapping.UserSortRelUploadRequest request = new ApiClient.Request.SortMapping.UserSortRelUploadRequest(this._dominName);
            // The request carries both sort ids as strings.
            request.SortId1 = ordinarySortId.ToString();
            request.SortId2 = destinationSortId.ToString();
            request.Sequence = CurrentLoginUser.Sequence;
            return request.GetResponse();
        }
        /// <summary>
        /// 获取工具箱组件是否需要安装或更新
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="startupFile"></param>
        /// <returns></returns>
        public bool NeedSetupTool(string toolCode, out string startupFile)
        {
            // startupFile stays empty for system tools, unknown codes and Types 1, and is
            // otherwise whatever CanOpenTool returned.
            startupFile = string.Empty;
            // Codes that map to a built-in system tool never need setup.
            SysToolEnum sysToolEnum = SysToolEnumGetter.GetSysTool(toolCode);
            if (sysToolEnum != SysToolEnum.None)
            {
                return false;
            }
            // A code the main service does not know falls through to the final return, so it
            // reports that setup is needed.
            Tool_productsInfo bean = this._mainService.GetToolByCode(toolCode);
            if (bean != null)
            {
                string toolName = bean.Name;
                // Types 1 never needs setup; Types 2 and 0 need it only when CanOpenTool fails;
                // any other Types value skips both branches and returns true.
                if (bean.Types == 1)
                {
                    return false;
                }
                if (bean.Types == 2)
                {
                    // For Types 2, CanOpenTool also fails when no startup file came back, so a
                    // tool with nothing to download but an empty startFile still reports that
                    // setup is needed.
                    bool canUse = CanOpenTool(toolCode, toolName, bean.Types, out startupFile);
                    if (canUse)
                    {
                        return false;
                    }
                }
                else if (bean.Types == 0) //需要收费的只有客户端工具，所以对于web工具，就不用检测收费了
                {
                    bool allow = CanOpenTool(toolCode, toolName, bean.Types, out startupFile);
                    if (allow)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 安装或更新工具箱组件
        /// </summary>
        /// <param name="toolCode"></param>
        public void SetupTool(string toolCode)
        {
            // Uses the same early exits as NeedSetupTool for system tools and Types 1, where
            // nothing is downloaded.
            SysToolEnum sysToolEnum = SysToolEnumGetter.GetSysTool(toolCode);
            if (sysToolEnum != SysToolEnum.None)
            {
                return;
            }
            string startupFile = string.Empty;
            Tool_productsInfo bean = this._mainService.GetToolByCode(toolCode);
            if (bean != null)
            {
                string toolName = bean.Name;
                if (bean.Types == 1)
                {
                    return;
                }
                // The result and start file are discarded; only the download side effects of this
                // call matter here.
                DownloadOrUpdateTool(toolCode, toolName, bean.Types, out startupFile);
            }
        }
        /// <summary>
        /// 打开工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="startupFile"></param>
        public void OpenTool(string toolCode, string startupFile)
        {
            string[] args = null;
            // A non-empty startupFile becomes the single launch argument; otherwise args stays
            // null.
            if (!string.IsNullOrEmpty(startupFile))
            {
                args = new string[1];
                args[0] = startupFile;
            }
            this.OpenTool(toolCode, string.Empty, args);
        }
        /// <summary>
        /// 下载或更新工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="toolType"></param>
        /// <returns></returns>
        private bool DownloadOrUpdateTool(string toolCode, string toolName, int toolType, out string startFile)
        {
            // Related tools are handled before the tool itself, and each related tool that is
            // downloading or needs an update makes the result false.
            IList<Tool_rel> relTools = this._mainService.GetRelToolsByCode(toolCode);
            bool allow = true;
            // fileBeans and startFile are overwritten by every NeedDownloadOrUpgrade call, so
            // later checks replace values from earlier ones.
            IList<Renrafen.ApiClient.Upgrade.FileBean> fileBeans = null;
            startFile = string.Empty;
            if (relTools != null && relTools.Count > 0)//相关工具
            {
                for (int j = 0; j < relTools.Count; j++)
                {
                    // A code whose download is already running is only marked as not ready, with
                    // no new download started.
                    if (this._downloadOrUpdatePresenter.InDownloadOrUpgrade(relTools[j].Reltoolcode))
                    {
                        allow = false;
                    }
                    else if (this._downloadOrUpdatePresenter.NeedDownloadOrUpgrade(relTools[j].Reltoolcode, out fileBeans, out startFile))
                    {
                        allow = false;
                        // If the related module is already loaded, the user is asked to restart
                        // the toolbox and the method returns false at once, before any download
                        // starts.
                        if (this._assemblyLoaderPresenter.IsLoaded(relTools[j].Reltoolcode))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("由于工具箱公共模块需要升级，请重启工具箱后，再打开本工具");
                            return false;
                        }
                        // Checked again right before starting, so a download is requested only
                        // when none is running for that code.
                        if (!this._downloadOrUpdatePresenter.InDownloadOrUpgrade(relTools[j].Reltoolcode))
                        {
                            this._downloadOrUpdatePresenter.DownloadOrUpgradeTool(relTools[j].Reltoolcode, "公共模块", fileBeans);
                        }
                        // Opens the system download tool by its enum name; this happens once for
                        // each related tool that needs an update.
                        this.OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolEnumGetter.GetSysToolNameByEnum(SysToolEnum.Tool_DownOrUpgrade), null);
                    }
                }
            }

            // The tool's own check runs after the related ones; if its download is already
            // running, the else branch is skipped and startFile keeps the value left by the last
            // related-tool check.
            if (this._downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
            {
                allow = false;
            }
            else if (this._downloadOrUpdatePresenter.NeedDownloadOrUpgrade(toolCode, out fileBeans, out startFile))
            {
                allow = false;
                // Same restart rule as for related modules, with the tool's name in the message.
                if (this._assemblyLoaderPresenter.IsLoaded(toolCode))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("[" + toolName + "]需要升级后才能使用，请重启工具箱后，再打开[" + toolName + "]");
                    return false;
                }
                if (!this._downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
                {
                    this._downloadOrUpdatePresenter.DownloadOrUpgradeTool(toolCode, toolName, fileBeans);
                }
                this.OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolEnumGetter.GetSysToolNameByEnum(SysToolEnum.Tool_DownOrUpgrade), null);
            }
            // For Types 2 an empty start file means failure even when nothing needed downloading;
            // e.g. no pending download and startFile "" still returns false.
            if (toolType == 2 && string.IsNullOrEmpty(startFile))
            {
                return false;
            }
            return allow;
        }
        /// <summary>
        /// Runs the same checks as DownloadOrUpdateTool and gives the same result and start file,
        /// but shows no message, starts no download and opens no window.
        /// </summary>
        private bool CanOpenTool(string toolCode, string toolName, int toolType, out string startFile)
        {
            IList<Tool_rel> relTools = this._mainService.GetRelToolsByCode(toolCode);
            bool allow = true;
            IList<Renrafen.ApiClient.Upgrade.FileBean> fileBeans = null;
            startFile = string.Empty;
            if (relTools != null && relTools.Count > 0)//相关工具
            {
                for (int j = 0; j < relTools.Count; j++)
                {
                    if (this._downloadOrUpdatePresenter.InDownloadOrUpgrade(relTools[j].Reltoolcode))
                    {
                        allow = false;
                    }
                    else if (this._downloadOrUpdatePresenter.NeedDownloadOrUpgrade(relTools[j].Reltoolcode, out fileBeans, out startFile))
                    {
                        allow = false;
                    }
                }
            }
            if (this._downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
            {
                allow = false;
            }
            else if (this._downloadOrUpdatePresenter.NeedDownloadOrUpgrade(toolCode, out fileBeans, out startFile))
            {
                allow = false;
            }
            // Same Types 2 rule as in DownloadOrUpdateTool: without a start file the tool cannot
            // be opened.
            if (toolType == 2 && string.IsNullOrEmpty(startFile))
            {
                return false;
            }
            return allow;
        }
        /// <summary>
        /// 打开工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        private void OpenTool(string toolCode, string toolName, string[] args)
        {
            // The main presenter is fetched through ObjectGetter on each call rather than held in
            // a field.
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            mainPresenter.OpenTool(toolCode, toolName, args);
        }
        #endregion

        #region 检查收费
        /// <summary>
        /// Returns true when the caller must block use and show payInfo; every path sets payInfo,
        /// with Title as the headline and ChargeInfo as detail. Missing arguments and service
        /// errors also return true, so they stop use like an unpaid service.
        /// </summary>
        public bool IsShowTryUse(string serviceCode, string serviceName, string defaultTitle, out PayInfo payInfo)
        {
            payInfo = new PayInfo();
            if (string.IsNullOrEmpty(serviceCode))
            {
                payInfo.NeedPay = true;
                payInfo.Title = "服务代码不能为空";
                payInfo.ChargeInfo = string.Empty;
                payInfo.HasChildService = false;
                payInfo.ServiceCode = serviceCode;
                return payInfo.NeedPay;
            }
            if (string.IsNullOrEmpty(serviceName))
            {
                payInfo.NeedPay = true;
                payInfo.Title = "服务名称不能为空";
                payInfo.ChargeInfo = string.Empty;
                payInfo.HasChildService = false;
                payInfo.ServiceCode = serviceCode;
                return payInfo.NeedPay;
            }
            if (string.IsNullOrEmpty(defaultTitle))
            {
                payInfo.NeedPay = true;
                payInfo.Title = "默认提示信息不能为空";
                payInfo.ChargeInfo = string.Empty;
                payInfo.HasChildService = false;
                payInfo.ServiceCode = serviceCode;
                return payInfo.NeedPay;
            }
            // Only serviceCode is trimmed; the trimmed form goes to the service, into payInfo and
            // into the order cache.
            serviceCode = serviceCode.Trim();
            // A null response is reported as a network or service problem with NeedPay set.
            Renrafen.ApiClient.Service.GetPayInfoResponse res = Renrafen.ApiClient.Service.UserService.GetPayInfo(CurrentLoginUser.Sequence, serviceCode, "toolbox");
            if (res == null)
            {
                payInfo.ServiceCode = serviceCode;
                payInfo.NeedPay = true;
                payInfo.Title = "校验服务[" + serviceName + "]收费信息时出现错误";
                payInfo.ChargeInfo = "请检查您的网络连接情况或联系客服解决问题";
                return true;
            }
            // Error code "1006" is not treated as a failure here and goes on to the verification
            // check.
            if (res.IsError && res.ErrorCode != "1006")
            {
                payInfo = new PayInfo();
                payInfo.ServiceCode = serviceCode;
                payInfo.NeedPay = true;
                payInfo.Title = "校验服务[" + serviceName + "]收费信息时出现错误";
                payInfo.ChargeInfo = "错误原因：" + res.ErrorCode + ":" + res.ErrorMessage;
                CommonUtil.Log.WriteLog("校验服务" + serviceCode + "的收费信息时出现异常，" + res.ErrorCode + ":" + res.ErrorMessage);
                return true;
            }
            // A response whose verification flag is false is rejected as possibly tampered.
            if (!res.VerifyCodeIsRight)
            {
                payInfo = new PayInfo();
                payInfo.ServiceCode = serviceCode;
                payInfo.NeedPay = true;
                payInfo.Title = "校验服务[" + serviceName + "]收费信息时出现错误";
                payInfo.ChargeInfo = "错误原因：收费结果可能被篡改，请联系客服解决问题";
                return true;
            }
            payInfo = new PayInfo();
            payInfo.ServiceCode = serviceCode;
            payInfo.NeedPay = DataConvert.ToBoolean(res.NeedPay);
            payInfo.ChargeInfo = res.ChargeInfo;
            if (!string.IsNullOrEmpty(payInfo.ChargeInfo))
            {
                // Turns the server's bare line feeds into the platform newline for display.
                payInfo.ChargeInfo = payInfo.ChargeInfo.Replace("\n", Environment.NewLine);
            }
            payInfo.HasChildService = DataConvert.ToBoolean(res.HasChildService);
            // The server's NeedPay wins; otherwise any ChargeInfo sets NeedPay to true under the
            // caller's defaultTitle; only an empty ChargeInfo leaves NeedPay false with an empty
            // title.
            if (payInfo.NeedPay)
            {
                payInfo.Title = "【" + serviceName + "】需要订购后才能使用";
            }
            else if (!string.IsNullOrEmpty(payInfo.ChargeInfo))
            {
                payInfo.Title = defaultTitle;
                payInfo.NeedPay = true;
            }
            else
            {
                payInfo.Title = "";
            }
            // Given the branch above, NeedPay is false here only when ChargeInfo is empty, so that
            // is the case that records the service as ordered with res.OrderServiceCode and its
            // version.
            if (!payInfo.NeedPay && (string.IsNullOrEmpty(payInfo.ChargeInfo) || (!string.IsNullOrEmpty(payInfo.ChargeInfo) && payInfo.ChargeInfo.IndexOf("试用") < 0)))
            {
                this.SetServiceIsOrder(serviceCode, res.OrderServiceCode, DataConvert.ToInt(res.VersionNum));
            }
            return payInfo.NeedPay;
        }
        public bool ServiceIsOrder(string serviceCode)
        {
            if (string.IsNullOrEmpty(serviceCode))
            {
                return false;
            }
            // Upper-cases and trims the query to match the keys SetServiceIsOrder stores, so "abc"
            // and " ABC" find the same entry.
            serviceCode = serviceCode.ToUpper().Trim();
            return this._dicServiceIsOrder.ContainsKey(serviceCode);
        }
        public int GetServiceVerNum(string serviceCode)
        {
            if (string.IsNullOrEmpty(serviceCode))
            {
                return 0;
            }
            serviceCode = serviceCode.ToUpper().Trim();
            // Two-step lookup from service code to order code and then to version; a missing link
            // at either step gives 0.
            if (this._dicServiceIsOrder.ContainsKey(serviceCode))
            {
                string orderServiceCode = this._dicServiceIsOrder[serviceCode];
                if (this._dicOrderServiceNum.ContainsKey(orderServiceCode))
                {
                    return this._dicOrderServiceNum[orderServiceCode];
                }
                return 0;
            }
            return 0;
        }
        public bool NeedOrderHighVer(string serviceCode, string funName, int needVer, string needVerName, bool showOrderWindow)
        {
            return false;
        }
        /// <summary>
        /// Example: serviceCode " abc_4plus " with an empty orderServiceCode stores ABC -&gt; ABC
        /// and sets ABC's version. orderServiceCode itself is kept as given; services sharing one
        /// order code share one version entry, and the last write wins.
        /// </summary>
        internal void SetServiceIsOrder(string serviceCode,string orderServiceCode,int versionNum)
        {
            if (string.IsNullOrEmpty(serviceCode))
            {
                return ;
            }
            // The order matters: upper-casing first lets the Replace match "_4PLUS" whatever case
            // the caller used.
            serviceCode = serviceCode.ToUpper().Trim().Replace("_4PLUS", "");
            if (string.IsNullOrEmpty(orderServiceCode))
            {
                orderServiceCode = serviceCode;
            }
            this._dicServiceIsOrder[serviceCode] = orderServiceCode;
            this._dicOrderServiceNum[orderServiceCode] = versionNum;
        }
        #endregion

        #region 数据分析部分
        public void UploadFunUse(string funCode, string funName, int useType, bool isOk, DateTime useTime)
        {
            // Analytics uploads are skipped while GatherBaseInfo.LoginId is zero or negative.
            if (GatherBaseInfo.LoginId <= 0)
            {
                return ;
            }
            // The SDK takes success as 1 or 0.
            int success = isOk ? 1 : 0;
            user.Analysis.SDK.Response.FunUseResponse response = null;
            user.Analysis.SDK.ApiClient.UploadFunUse(GatherBaseInfo.AdminName, GatherBaseInfo.AdminPwd, GatherBaseInfo.LoginId,
             funCode, funName, success, useType.ToString(), useTime, true, out response); 
        }
        public void UploadFunDataNum(string funCode, string funName, int totalCount, int sucCount, int failCount, DateTime useTime)
        {
            if (GatherBaseInfo.LoginId <= 0)
            {
                return;
            }
            user.Analysis.SDK.Response.FunDataNumResponse response = null;
            user.Analysis.SDK.ApiClient.UploadFunDataNum(GatherBaseInfo.AdminName, GatherBaseInfo.AdminPwd, GatherBaseInfo.LoginId,
               funCode, funName, totalCount, sucCount, failCount, useTime, true, out response); 
        }
        public void UploadFaultReason(string funCode, string funName, string shopAccount, string shopName, string webCode, string webName, string faultReason)
        {
            if (GatherBaseInfo.LoginId <= 0)
            {
                return;
            }
            user.Analysis.SDK.Response.FaultReasonResponse response = null;
            // The SDK takes its arguments in a different order from this method: fault reason
            // first, then shop fields, with name before code.
            user.Analysis.SDK.ApiClient.UploadFaultReason(GatherBaseInfo.AdminName, GatherBaseInfo.AdminPwd, GatherBaseInfo.LoginId,
                faultReason, shopAccount, shopName, funName, funCode, webCode, webName, true, out response); 
        }
        #endregion

        #region 采集词管理部分
        public IList<User_keyWord> GetUserKeyWordList(int sysId)
        {
            return this._renrafenDataService.GetUserKeyWordList(sysId);
        }
        public IList<User_keyWord> GetUserKeyWordList(int sysId, int pageIndex, int pageSize, out int totalPage)
        {
            totalPage = 0;
            // totalPage is preset so it has a value before the service call fills it.
            return this._renrafenDataService.GetUserKeyWordList(sysId, pageIndex, pageSize, out totalPage);
        }
        public IList<User_keyWord> GetUserKeyWordList(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage)
        {
            return this._renrafenDataService.GetUserKeyWordList(sysId, keyName, pageIndex, pageSize, out totalPage);
        }
        public IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keys, int pageIndex, int pageSize, out int totalPage)
        {
            totalPage = 0;
            return _renrafenDataService.GetGatherKeyWordList(sysId, keys, pageIndex, pageSize, out totalPage);
        }
        public void SaveAndUploadKeyWord(int sysId, string keyWord)
        {
            // Ignores non-positive sysId and empty keywords; the Trim and second check below also
            // drop whitespace-only ones.
            if (sysId <= 0 || string.IsNullOrEmpty(keyWord))
            {
                return ;
            }
            keyWord = keyWord.Trim();
            if (string.IsNullOrEmpty(keyWord))
            {
                return;
            }
            // The keyword goes to the server only when the local save reports success; the upload
            // response is not read.
            if (this._renrafenDataService.SaveUserKeyWord(sysId, keyWord))
            {
                if (string.IsNullOrEmpty(this._dominName))
                {
                    this._dominName = DomainSetting.SOP;
                }

                ApiClient.Request.Word.UploadGatherWordRequest request = new ApiClient.Request.Word.UploadGatherWordRequest(this._dominName);
                request.Name = keyWord;
                request.SysId = sysId;
                request.GetResponse();
            }
        }
        public void SetUserKeyWordSelected(int sysId, IList<string> keyWordList)
        {
            this._renrafenDataService.SetUserKeyWordSelected(sysId, keyWordList);
        }
        public void DeleteUserKeyWord(IList<string> keyWordList)
        {
            this._renrafenDataService.DeleteUserKeyWord(keyWordList);
        }
        public void SetUserKeyWordSelected(int sysId,IList<string> selectWordList,IList<string> cancelWordList)
        {
            this._renrafenDataService.SetUserKeyWordSelected(sysId, selectWordList, cancelWordList);
        }
        #endregion
        #region 图片搬家相关

        /// <summary>
        /// 获得图片搬家上传信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="oldDesc"></param>
        /// <param name="picCategoryId"></param>
        /// <param name="autoClearFailPic"></param>
        /// <returns></returns>
        public Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse SavePicUploadInfo(int shopId, string oldDesc,
            long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr)
        {
            // Each check below returns a response with ErrorCode "01" and a message instead of
            // throwing, so callers must inspect ErrorCode.
            if (shopId <= 0)
            {
                ApiClient.TopPicMove.SavePicUploadInfoResponse errRes = new ApiClient.TopPicMove.SavePicUploadInfoResponse();
                errRes.ErrorCode = "01";
                errRes.ErrorMessage = "参数shopId不能小于等于0";
                return errRes;
            }
            Sys_shop shop = ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                ApiClient.TopPicMove.SavePicUploadInfoResponse errRes = new ApiClient.TopPicMove.SavePicUploadInfoResponse();
                errRes.ErrorCode = "01";
                errRes.ErrorMessage = "网店ID" + shopId + "对应网店不存在";
                return errRes;
            }
            // Only shops whose Sysid matches SysEnum.TAOBAO or SysEnum.TMALL are accepted.
            if (shop.Sysid!=(int)SysEnum.TAOBAO && shop.Sysid != (int)SysEnum.TMALL)
            {
                ApiClient.TopPicMove.SavePicUploadInfoResponse errRes = new ApiClient.TopPicMove.SavePicUploadInfoResponse();
                errRes.ErrorCode = "01";
                errRes.ErrorMessage = "本图片搬家接口只支持淘宝网店";
                return errRes;
            }
            // A shop without a usable session key is rejected before the service is called.
            string sessionKey = this.GetSession(shop);
            if (string.IsNullOrEmpty(sessionKey))
            {
                ApiClient.TopPicMove.SavePicUploadInfoResponse errRes = new ApiClient.TopPicMove.SavePicUploadInfoResponse();
                errRes.ErrorCode = "01";
                errRes.ErrorMessage = "进行淘宝图片搬家时，未获得正确授权码";
                return errRes;
            }

            bool isTB = true;
            // isTB is false only when the shop has an Authcode and its Awssecret starts with "0,";
            // the flag is passed to the service unchanged.
            if (!string.IsNullOrEmpty(shop.Authcode) && shop.Awssecret.StartsWith("0,"))
            {
                isTB = false;
            }
            return ApiClient.TopPicMove.TopPicMoveService.SavePicUploadInfo(oldDesc, picCategoryId, autoClearFailPic, isTB, sessionKey);
        }

        /// <summary>
        /// 根据图片搬家ID，返回图片图片搬家信息
        /// </summary>
        /// <param name="picUploadId"></param>
        /// <returns></returns>
        public Renrafen.ApiClient.TopPicMove.GetPicUploadInfoResponse GetPicUploadInfo(int picUploadId)
        {
            // Non-positive ids are rejected with ErrorCode "01" without calling the service.
            if (picUploadId <= 0)
            {
                ApiClient.TopPicMove.GetPicUploadInfoResponse errRes = new ApiClient.TopPicMove.GetPicUploadInfoResponse();
                errRes.ErrorCode = "01";
                errRes.ErrorMessage = "参数picUploadId不能小于等于0";
                return errRes;
            }
            return ApiClient.TopPicMove.TopPicMoveService.GetPicUploadInfo(picUploadId);
        }
        /// <summary>
        /// 获取sessionKey
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string GetSession(Sys_shop shop)
        {
            string session = null;
            // Returns null for a null shop or when no TopContext is found, which SavePicUploadInfo
            // treats as missing authorization.
            if (shop != null)
            {
                TopContext context = Service.ToolServer.Taobao.TopContexGetterByBt.GetTopContext(shop, false, false);
                if (context != null)
                {
                    session = context.SessionKey;
                }
            }
            return session;
        }
        #endregion
    }
}
