/*
 * Implements IRenrafenData for the tool host. It forwards picture-directory, keyword, account and
 * presenter calls to injected services and static API clients, adding the current login user's
 * sequence where the remote calls take it. Tool setup runs through NeedSetupTool and SetupTool,
 * which check a tool and its dependencies with the download/upgrade presenter, then queue tasks
 * and open the download tool when something is missing or stale. Order checks go through
 * IsShowTryUse and GetUserService, which fill two in-memory dictionaries via CacheServiceVersion;
 * ServiceIsOrder, GetServiceVerNum and NeedOrderHighVer read that cache. The lazily filled uid
 * field is shared by the sort-relation and keyword upload requests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient.Request.Word;
using Renrafen.ApiClient.Upgrade;
using Renrafen.ApiClient.Service;
using Renrafen.ApiClient.Photo;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Response.SortMapping;
using Renrafen.ApiClient.Request.SortMapping;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ApiClient.TopPicMove;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using Configuration;
using App.Picture.Data;
using App.Account.Service;
using App.OrderServicePresentation;
using App.Main.Presentation;
using Presenters.ToolDownload;
using Presenters.ToolView;
using ToolConverters;
using ShopAuthorization;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
using Tool_rel = Renrafen.ToolBox.DbEntity.Tool_rel;

namespace ToolHost
{
    /// <summary>
    /// The order cache and uid live only in this instance and are never persisted, so cached order
    /// versions are lost when the instance is recreated.
    /// </summary>
    internal class ToolDataProxy : IRenrafenData
    {
        /// <summary>
        /// 图片目录服务实现
        /// </summary>
        IPictureDirectoryService _PicDirectoryService;

        /// <summary>
        /// 工具数据库访问实现
        /// </summary>
        IAccountService _ToolData;

        /// <summary>
        /// 定购服务实现
        /// </summary>
        IClickOrderPresenter _ClickOrderPresenter;

        /// <summary>
        /// 工具下载更新实现
        /// </summary>
        IToolDownloadPresenter _DownloadUpgradeTool;

        /// <summary>
        /// 工具视图实现
        /// </summary>
        IToolViewPresenter _ToolViewPresenter;

        /// <summary>
        /// SOP服务地址
        /// </summary>
        String uid = String.Empty;

        /// <summary>
        /// 定购档次到服务编码的映射
        /// key:用户输入的服务编码
        /// value:档次编码
        /// </summary>
        Dictionary<string, string> verifyCode2ServiceCode = null;

        /// <summary>
        /// 定购档次到服务版本的映射
        /// key:定购档次
        /// value:服务版本
        /// </summary>
        Dictionary<string, int> serviceCode2VerNum = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_PicDirectoryService"></param>
        /// <param name="_ToolData"></param>
        /// <param name="_ClickOrderPresenter"></param>
        /// <param name="_DownloadUpgradeTool"></param>
        /// <param name="_ToolViewPresenter"></param>
        public ToolDataProxy(IPictureDirectoryService _PicDirectoryService
            , IAccountService _ToolData
            , IClickOrderPresenter _ClickOrderPresenter
            , IToolDownloadPresenter _DownloadUpgradeTool
            , IToolViewPresenter _ToolViewPresenter)
        {
            this._PicDirectoryService = null;
            this._ToolData = null;
            this._ClickOrderPresenter = null;
            this._DownloadUpgradeTool = null;
            this._ToolViewPresenter = null;
            this.uid = String.Empty;
            this.verifyCode2ServiceCode = null;
            this.serviceCode2VerNum = null;

            // The injected services are stored as given with no null check, so a missing one only
            // fails when a method that dereferences it is called.
            this._PicDirectoryService = _PicDirectoryService;
            this._ClickOrderPresenter = _ClickOrderPresenter;
            this._ToolData = _ToolData;
            this._DownloadUpgradeTool = _DownloadUpgradeTool;
            this._ToolViewPresenter = _ToolViewPresenter;

            // Both dictionaries start empty, so ServiceIsOrder returns false and GetServiceVerNum
            // returns 0 for every code until CacheServiceVersion has run for it.
            verifyCode2ServiceCode = new Dictionary<string, string>();
            serviceCode2VerNum = new Dictionary<string, int>();
        }

        /// <summary>
        /// 根据Id查图片目录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Pic_directory GetPicDirectoryById(int Id)
        {
            // Pure pass-through; lookups and their empty results are decided by the picture
            // directory service.
            return _PicDirectoryService.GetPicDirectoryById(Id);
        }

        /// <summary>
        /// 根据ParentId查图片目录
        /// </summary>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        public IList<Pic_directory> GetPicDirectoryByParentId(int ParentId)
        {
            return _PicDirectoryService.GetPicDirectoryByParentId(ParentId);
        }

        /// <summary>
        /// 获取所有图片目录
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllPicDirectoryDt()
        {
            return _PicDirectoryService.GetAllPicDirectoryDt();
        }

        /// <summary>
        /// 获取所有图片目录
        /// </summary>
        /// <returns></returns>
        public IList<Pic_directory> GetAllPicDirectory()
        {
            return _PicDirectoryService.GetAllPicDirectory();
        }

        /// <summary>
        /// 根据网络图片地址添加图片
        /// </summary>
        /// <param name="DirectoryId">图片存储到的目录</param>
        /// <param name="NetPictureUrl">网络图片地址</param>
        /// <param name="PostPictureUrl">图片post提交地址</param>
        /// <returns></returns>
        public AddPictureResponse AddNetPicture(int DirectoryId, string NetPictureUrl, string PostPictureUrl)
        {
            // The current user's sequence is added here so callers only pass the directory and the
            // URLs.
            return PhotoService.AddNetPicture(CurrentLoginUser.Sequence, DirectoryId, NetPictureUrl, PostPictureUrl);
        }

        /// <summary>
        /// 根据本地图片数据添加图片
        /// </summary>
        /// <param name="DirectoryId">图片存储到的目录</param>
        /// <param name="UploadPic">本地图片数据</param>
        /// <param name="oleName">原文件名</param>
        /// <param name="PostPictureUrl">图片Post提交地址</param>
        /// <returns></returns>
        public AddPictureResponse AddUserLocalPicture(int DirectoryId, byte[] UploadPic, string oleName, string PostPictureUrl)
        {
            // The raw bytes are handed on unchanged together with the original file name and the
            // post URL.
            return PhotoService.AddUserLocalPicture(CurrentLoginUser.Sequence, DirectoryId, UploadPic, oleName, PostPictureUrl);
        }

        /// <summary>
        /// 获取图片剩余空间
        /// </summary>
        /// <returns></returns>
        public GetRemainPicSpaceResponse GetRemainPicSpace()
        {
            return PhotoService.GetRemainPicSpace(CurrentLoginUser.Sequence);
        }

        /// <summary>
        /// 获取图片空间地址
        /// </summary>
        /// <returns></returns>
        public string GetPhotoSpaceUrl()
        {
            // The photo service's configured domain wins; the domain setting is only the fallback
            // when that is null or empty.
            string strPicSpaceUrl = global::Renrafen.ApiClient.Photo.PhotoService.Domain;
            if (String.IsNullOrEmpty(strPicSpaceUrl))
            {
                strPicSpaceUrl = DomainSetting.IMG;
            }
            // The user's sequence is appended as a query parameter, so the returned URL is
            // specific to the logged-in user.
            strPicSpaceUrl = UrlUtil.AddParmToUrl(strPicSpaceUrl, "sequence", CurrentLoginUser.Sequence);
            return strPicSpaceUrl;
        }

        /// <summary>
        /// 从服务器上更新图片目录到本地
        /// </summary>
        public void UpdatePicDirectoryToLocal()
        {
            _PicDirectoryService.UpdatePicDirectoryToLocal();
        }

        /// <summary>
        /// 打开SP工具定购页面
        /// </summary>
        /// <param name="ServiceCode">服务编码</param>
        public void OpenOrderServicePage(string ServiceCode)
        {
            // Builds the same URL as GetOrderServicePage and hands it to the default browser.
            string strUrl = GetOrderServicePage(ServiceCode);
            UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
        }

        /// <summary>
        /// 获取SP工具定购页面的URL
        /// </summary>
        /// <param name="ServiceCode">服务编码</param>
        /// <returns></returns>
        public string GetOrderServicePage(string ServiceCode)
        {
            // The base URL comes from the app settings; unlike the official-site link there is no
            // default if the entry is missing.
            String strUserServiceOrderPageUrl = AppConfig.GetConfig(GlobalParam.CONFIGNODE_APPSETTINGS, GlobalParam.CONFIGNODE_TOOLBOXSETTING
                                                                   , GlobalParam.CONFIG_USERSERVICEORDERPAGEURL);
            // Parameters are appended in a fixed order, sequence first and then servicecode, each
            // through UrlUtil.AddParmToUrl.
            string strUrl = UrlUtil.AddParmToUrl(strUserServiceOrderPageUrl, "sequence", CurrentLoginUser.Sequence);
            strUrl = UrlUtil.AddParmToUrl(strUrl, "servicecode", ServiceCode);
            return strUrl;
        }

        /// <summary>
        /// 工具是否可用
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="operSty">操作类型:如果是下载和购买,那么分开写;如果是一起,那么传null</param>
        /// <returns></returns>
        public bool AllowUse(string toolCode, string operSty)
        {
            // The availability decision is made entirely by the order presenter.
            return this._ClickOrderPresenter.AllowUse(toolCode, operSty);
        }

        /// <summary>
        /// 获取用户服务
        /// </summary>
        /// <param name="toolCode">工具code</param>
        /// <param name="useDesc">0购买  1试用</param>
        /// <returns></returns>
        public GetUserServiceResponse GetUserService(string toolCode, bool useDesc)
        {
            // The result is returned unchanged either way; only a successful reply is also cached.
            var result = this._ClickOrderPresenter.GetUserService(toolCode, useDesc);
            if (!result.IsError)
            {
                // A success stores toolCode → ServiceCode and ServiceCode → VersionNum, so later
                // ServiceIsOrder and GetServiceVerNum calls can answer without another request.
                CacheServiceVersion(toolCode, result.ServiceCode, DataConvert.ToInt(result.VersionNum));
            }
            return result;
        }

        /// <summary>
        /// 更新服务使用记录
        /// </summary>
        /// <param name="serviceCode">服务代码</param>
        /// <param name="indentifyCode">标识代码</param>
        /// <param name="useTypeCode">使用类型代码</param>
        /// <returns></returns>
        public UpdateServiceUseRecordResponse UpdateServiceUseRecord(string serviceCode, string indentifyCode, int useTypeCode)
        {
            // Adds the current user's sequence and returns the service reply without checking it.
            return UserService.UpdateServiceUseRecord(CurrentLoginUser.Sequence, serviceCode, indentifyCode, useTypeCode);
        }

        /// <summary>
        /// 打开订购窗口
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具名称</param>
        public void OpenOrderServiceWindow(string toolCode, string toolName)
        {
            // The order window is shown by the order presenter.
            this._ClickOrderPresenter.OpenOrderServiceWindow(toolCode, toolName);
        }

        /// <summary>
        /// 打开官网
        /// </summary>
        public void OpenLinkToRenrafen()
        {
            try
            {
                // The configured link is used when present; an empty entry falls back to the
                // built-in default link.
                String strLinkToRenrafen = AppConfig.GetConfig(GlobalParam.CONFIGNODE_APPSETTINGS, GlobalParam.CONFIGNODE_TOOLBOXSETTING, GlobalParam.CONFIG_LINKTOSSZG);
                if (String.IsNullOrEmpty(strLinkToRenrafen))
                {
                    strLinkToRenrafen = GlobalParam.CONFIG_DEF_LINKTOSSZG;
                }
                UrlUtil.OpenUrlUseDefaultBrowser(strLinkToRenrafen);
            }
            catch (Exception ex)
            {
                // Failures are logged and reported in a message box rather than rethrown, so
                // callers never see an exception from this method.
                Log.WriteLog(ex);
                String strmsg = "打开神掌柜主页失败,原因:";
                XtraMessageBox.Show(strmsg, "温馨提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 上传用户符合规则表数据
        /// </summary>
        /// <param name="SortCode1">用户定义类目</param>
        /// <param name="SortCode2">用户使用类目</param>
        public UserSortRelUploadResponse UploadUserSortRel(int SortCode1, int SortCode2)
        {
            // uid is filled once from DomainSetting.SopUrl and then reused for this instance,
            // including by SaveAndUploadKeyWord.
            if (String.IsNullOrEmpty(uid))
            {
                uid = DomainSetting.SopUrl;
            }
            UserSortRelUploadRequest req = new UserSortRelUploadRequest(uid);
            // Both category ids are sent as their decimal strings, for example 1234 becomes
            // "1234".
            req.SortId1 = SortCode1.ToString();
            req.SortId2 = SortCode2.ToString();
            req.Sequence = CurrentLoginUser.Sequence;
            return req.GetResponse();
        }

        /// <summary>
        /// 判断打开工具的时候,是否需要安装工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public bool NeedSetupTool(String toolCode, out String ver)
        {
            // ver stays empty for every path that does not reach CheckToolInstalled.
            ver = String.Empty;
            SysToolEnum _SysTool = SysToolConverter.ParseToolEnum(toolCode);
            // A code that parses to a built-in system tool never needs installing.
            if (_SysTool != SysToolEnum.None)
            {
                return false;
            }
            else
            {
                // An unknown code (no local product record) falls through to return true, so the
                // caller will attempt setup.
                Tool_productsInfo _ToolProduct = _ToolData.GetToolByCode(toolCode);
                if (_ToolProduct != null)
                {
                    String toolName = _ToolProduct.Name;
                    switch (_ToolProduct.Types)
                    {
                        // Types 0 and 2 both go through CheckToolInstalled; any other Types value
                        // skips the switch and reaches return true.
                        case 1: return false; // 系统工具不需要安装
                        case 2:
                            // A true result means the tool and all its dependencies are present,
                            // current and not in a download task, so no setup is needed.
                            if (CheckToolInstalled(toolCode, toolName, _ToolProduct.Types, out ver))
                            {
                                return false;
                            }
                            break;
                        case 0:
                            if (CheckToolInstalled(toolCode, toolName, _ToolProduct.Types, out ver))
                            {
                                return false;
                            }
                            break;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 如果需要安装,那么就安装
        /// </summary>
        /// <param name="toolCode"></param>
        public void SetupTool(string toolCode)
        {
            // Mirrors NeedSetupTool: system tools and type 1 products return without installing.
            SysToolEnum _SysTool = SysToolConverter.ParseToolEnum(toolCode);
            if (_SysTool != SysToolEnum.None)
            {
                return;
            }
            string strTmp;
            // A missing product record makes the call do nothing.
            Tool_productsInfo _ToolProduct = _ToolData.GetToolByCode(toolCode);
            if (_ToolProduct != null)
            {
                string toolName = _ToolProduct.Name;
                switch (_ToolProduct.Types)
                {
                    case 1: return; // 系统工具不需要安装
                    default:
                        // The install result and version are discarded; the visible effect is the
                        // queued download tasks and the opened download tool.
                        InstallTool(toolCode, toolName, _ToolProduct.Types, out strTmp);
                        break;
                }
            }
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具参数</param>
        /// <returns></returns>
        public void OpenTool(String toolCode, String toolName)
        {
            // A non-empty toolName is passed on as the single activation parameter, while the
            // display name sent to OpenToolByCode is always empty.
            String[] actParams = null;
            if (!String.IsNullOrEmpty(toolName))
            {
                actParams = new String[1];
                actParams[0] = toolName;
            }
            OpenToolByCode(toolCode, String.Empty, actParams);
        }
        
        /// <summary>
        /// 安装
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="toolType">1系统工具,0缺省工具,2下载/上传工具</param>
        /// <returns></returns>
        private bool InstallTool(String toolCode, String toolName, int toolType, out String ver)
        {
            // Dependencies are handled before the tool itself, so their download tasks are queued
            // first.
            IList<Tool_rel> _Tool_rel = _ToolData.GetRelToolsByCode(toolCode);
            bool bResult = true;
            IList<FileBean> _FileBeanList = null;
            ver = String.Empty;
            // A null or empty dependency list skips straight to the tool's own check.
            if (_Tool_rel != null && _Tool_rel.Count > 0) // 如果依赖的工具数量 > 0
            {
                for (int i = 0; i < _Tool_rel.Count; i++) // 遍历依赖的工具列表
                {
                    // A dependency already in a download task counts as not ready but triggers no
                    // new task.
                    if (_DownloadUpgradeTool.InDownloadOrUpgrade(_Tool_rel[i].Reltoolcode)) // 添加了任务,需要做进一步判断
                    {
                        bResult = false;
                    }
                    else if (!_DownloadUpgradeTool.NeedDownloadOrUpgrade(_Tool_rel[i].Reltoolcode, out _FileBeanList, out ver)) // 验证下载或更新
                    {
                        ;
                    }
                    else // 表示需更新
                    {
                        // A dependency that is loaded right now stops the whole install with a
                        // message; later dependencies and the tool itself are not processed.
                        bResult = false;
                        // 如果工具已经被打开了,则提示用户关闭工具后重启工具
                        if (_ToolViewPresenter.IsLoaded(_Tool_rel[i].Reltoolcode))
                        {
                            XtraMessageBox.Show("依赖软件更新包已经下载,正在更新,请关闭软件后手动重启软件!");
                            return false;
                        }

                        // 如果没有添加任务 
                        if (!_DownloadUpgradeTool.InDownloadOrUpgrade(_Tool_rel[i].Reltoolcode))
                        {
                            _DownloadUpgradeTool.DownloadOrUpgradeTool(_Tool_rel[i].Reltoolcode
                                , ToolCodeName.Tool_DownOrUpgrade
                                , _FileBeanList);
                        }

                        // 打开下载/更新工具
                        OpenToolByCode(SysToolEnum.Tool_DownOrUpgrade.ToString()
                            , SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_DownOrUpgrade)
                            , null);
                    }
                }
            }

            // Same three-way check as for dependencies, applied to the tool being installed.
            if (_DownloadUpgradeTool.InDownloadOrUpgrade(toolCode)) // 添加了任务,需要做进一步判断
            {
                bResult = false;
            }
            else if (!_DownloadUpgradeTool.NeedDownloadOrUpgrade(toolCode, out _FileBeanList, out ver)) // 验证下载或更新
            {
                ;
            }
            else // 表示需更新
            {
                bResult = false;
                // 如果工具已经被打开了,则提示用户关闭工具后重启工具
                if (_ToolViewPresenter.IsLoaded(toolCode))
                {
                    XtraMessageBox.Show("正在下载更新:" + toolName + "!Tip:更新时请关闭掉" + toolName + "软件，并重启软件.");
                    return false;
                }
                // 如果没有添加任务 
                if (!_DownloadUpgradeTool.InDownloadOrUpgrade(toolCode))
                {
                    // The tool's own task carries its real name, unlike the dependency tasks,
                    // which are queued with the download tool's code name.
                    _DownloadUpgradeTool.DownloadOrUpgradeTool(toolCode
                        , toolName
                        , _FileBeanList);
                }

                // 打开下载/更新工具
                OpenToolByCode(SysToolEnum.Tool_DownOrUpgrade.ToString()
                    , SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_DownOrUpgrade)
                    , null);
            }

            // 期望某工具付了钱，但却没有下载成功
            if (toolType == 2
                && String.IsNullOrEmpty(ver))
            {
                return false;
            }

            // True only when no dependency and not the tool itself was in a task or needed an
            // update.
            return bResult;
        }

        /// <summary>
        /// 验证是否需要安装
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="toolType"></param>
        /// <returns></returns>
        private bool CheckToolInstalled(String toolCode, String toolName, int toolType, out String ver)
        {
            // Read-only counterpart of InstallTool: the same checks, but it queues no tasks, opens
            // nothing and shows no messages.
            IList<Tool_rel> _Tool_rel = _ToolData.GetRelToolsByCode(toolCode);
            bool bResult = true;
            IList<FileBean> _FileBeanList = null;
            ver = String.Empty;
            if (_Tool_rel != null && _Tool_rel.Count > 0) // 如果依赖的工具数量 > 0
            {
                for (int i = 0; i < _Tool_rel.Count; i++) // 遍历依赖的工具列表
                {
                    // Unlike InstallTool, every dependency is checked even after one fails, so
                    // bResult simply ends false.
                    if (_DownloadUpgradeTool.InDownloadOrUpgrade(_Tool_rel[i].Reltoolcode)) // 添加了任务,需要做进一步判断
                    {
                        bResult = false;
                    }
                    else if (!_DownloadUpgradeTool.NeedDownloadOrUpgrade(_Tool_rel[i].Reltoolcode, out _FileBeanList, out ver)) // 验证下载或更新
                    {
                        ;
                    }
                    else // 表示需更新
                    {
                        bResult = false;
                    }
                }
            }

            // The tool's own state is checked last, so ver usually ends up as the tool's value
            // rather than a dependency's.
            if (_DownloadUpgradeTool.InDownloadOrUpgrade(toolCode)) // 添加了任务,需要做进一步判断
            {
                bResult = false;
            }
            else if (!_DownloadUpgradeTool.NeedDownloadOrUpgrade(toolCode, out _FileBeanList, out ver)) // 验证下载或更新
            {
                ;
            }
            else // 表示需更新
            {
                bResult = false;
            }

            // 期望某工具付了钱，但却没有下载成功
            if (toolType == 2
                && String.IsNullOrEmpty(ver))
            {
                return false;
            }

            return bResult;
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="actParams"></param>
        private void OpenToolByCode(String toolCode, String toolName, String[] actParams)
        {
            // The main presenter is resolved on every call rather than stored, and it does the
            // actual opening.
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            mainPresenter.OpenTool(toolCode, toolName, actParams);
        }


        /// <summary>
        /// 是否需要定购高级版
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具名称</param>
        /// <param name="postCode">后置服务编码</param>
        /// <param name="payInfo">定购信息</param>
        /// <returns></returns>
        public bool IsShowTryUse(string toolCode, string toolName, string postCode, out PayInfo payInfo)
        {
            // payInfo is always assigned, and the return value always equals payInfo.NeedPay
            // except on the null-response path, which leaves HasChildService at its default.
            payInfo = new PayInfo();
            // Each missing argument is answered as "needs payment" with a prompt in Title rather
            // than with an exception.
            if (String.IsNullOrEmpty(toolCode)) { payInfo.NeedPay = true; payInfo.Title = "请输入前置服务编码!"; payInfo.ChargeInfo = String.Empty; payInfo.HasChildService = false; payInfo.ServiceCode = toolCode; return payInfo.NeedPay; }
            if (String.IsNullOrEmpty(toolName)) { payInfo.NeedPay = true; payInfo.Title = "请输入工具名称!"; payInfo.ChargeInfo = String.Empty; payInfo.HasChildService = false; payInfo.ServiceCode = toolCode; return payInfo.NeedPay; }
            if (String.IsNullOrEmpty(postCode)) { payInfo.NeedPay = true; payInfo.Title = "请输入后置服务编码!"; payInfo.ChargeInfo = String.Empty; payInfo.HasChildService = false; payInfo.ServiceCode = toolCode; return payInfo.NeedPay; }

            // Only the tool code is trimmed; it is sent to the user service with SP_IS_TRY as the
            // try flag.
            toolCode = toolCode.Trim();
            GetPayInfoResponse _GetPayInfoResponse = UserService.GetPayInfo(CurrentLoginUser.Sequence, toolCode, GlobalParam.SP_IS_TRY);
            // A missing reply is treated as "must order", with the contact hint in ChargeInfo.
            if (_GetPayInfoResponse == null)
            {
                payInfo.ServiceCode = toolCode; payInfo.NeedPay = true; payInfo.Title = "尊敬的用户,您需定购" + toolName + "高级版使用!"; payInfo.ChargeInfo = "获取服务信息失败,请联系产品经理[22];"; return true;
            }
            else if (_GetPayInfoResponse.IsError && _GetPayInfoResponse.ErrorCode != "17")
            {
                payInfo = new PayInfo(); payInfo.ServiceCode = toolCode; payInfo.NeedPay = true;
                payInfo.Title = "尊敬的用户,您需定购" + toolName + "高级版使用!";
                payInfo.ChargeInfo = "错误代码:" + _GetPayInfoResponse.ErrorCode + ",错误信息:" + _GetPayInfoResponse.ErrorMessage;
                Log.WriteLog("获取服务信息失败,服务编码:" + toolCode + ",错误代码:" + _GetPayInfoResponse.ErrorCode + ",错误信息:" + _GetPayInfoResponse.ErrorMessage);
                return true;
            }
            else
            {
                // A reply saying the user may not order this service also forces NeedPay true.
                if (!_GetPayInfoResponse.VerifyCodeIsRight)
                {
                    payInfo = new PayInfo(); payInfo.ServiceCode = toolCode; payInfo.NeedPay = true;
                    payInfo.Title = "尊敬的用户,您需定购" + toolName + "高级版使用!"; payInfo.ChargeInfo = "当前用户无定购服务权限,请联系管理员[11,12];";
                    return true;
                }
                payInfo = new PayInfo(); payInfo.ServiceCode = toolCode; payInfo.NeedPay = DataConvert.ToBoolean(_GetPayInfoResponse.NeedPay); payInfo.ChargeInfo = _GetPayInfoResponse.ChargeInfo;
                // The server's <br> markers are turned into newlines so the text can be shown in a
                // Windows dialog.
                if (!String.IsNullOrEmpty(payInfo.ChargeInfo)) { payInfo.ChargeInfo = payInfo.ChargeInfo.Replace("<br>", Environment.NewLine); }
                payInfo.HasChildService = DataConvert.ToBoolean(_GetPayInfoResponse.HasChildService);
                // A charge text without a payment flag still forces NeedPay true, with postCode
                // used as the title.
                if (payInfo.NeedPay) { payInfo.Title = "尊敬的用户,您需定购[" + toolName + "]高级版使用!"; }
                else if (!String.IsNullOrEmpty(payInfo.ChargeInfo)) { payInfo.Title = postCode; payInfo.NeedPay = true; }
                else { payInfo.Title = ""; }
                // By this point NeedPay false implies ChargeInfo is empty, so the cache is filled
                // only when the service reported no payment and no charge text.
                if (!payInfo.NeedPay && (String.IsNullOrEmpty(payInfo.ChargeInfo) || (!String.IsNullOrEmpty(payInfo.ChargeInfo) && payInfo.ChargeInfo.IndexOf("定购") < 0)))
                {
                    // The code is stored trimmed; CacheServiceVersion uppercases it and strips
                    // "_G" before using it as the key.
                    CacheServiceVersion(toolCode, _GetPayInfoResponse.OrderServiceCode, DataConvert.ToInt(_GetPayInfoResponse.VersionNum));
                }

                return payInfo.NeedPay;
            }
        }

        /// <summary>
        /// 通过工具编码来判断是否需要定购工具
        /// </summary>
        /// <param name="serviceCode">工具编码</param>
        /// <returns></returns>
        public bool ServiceIsOrder(string serviceCode)
        {
            // A null or empty code is reported as not ordered.
            if (String.IsNullOrEmpty(serviceCode)) return false;
            // Keys are uppercase and trimmed to match CacheServiceVersion, but "_G" is not removed
            // here, so "ABC_G" is looked up as is.
            serviceCode = serviceCode.ToUpper().Trim();
            return verifyCode2ServiceCode.ContainsKey(serviceCode); // 如果包含此工具编码则表示已经定购了
        }

        /// <summary>
        /// 根据工具编码查询版本号
        /// 若果未定购则返回 0;
        /// 如果定购则返回版本号;
        /// </summary>
        /// <param name="serviceCode"></param>
        /// <returns></returns>
        public int GetServiceVerNum(string serviceCode)
        {
            // Example: with cache "ABC" → "SVC1" and "SVC1" → 3, GetServiceVerNum(" abc ")
            // normalises to "ABC" and returns 3; any missing link in the chain returns 0.
            if (String.IsNullOrEmpty(serviceCode)) return 0;
            serviceCode = serviceCode.ToUpper().Trim();
            if (verifyCode2ServiceCode.ContainsKey(serviceCode))
            {
                string verifyCode = verifyCode2ServiceCode[serviceCode];
                if (serviceCode2VerNum.ContainsKey(verifyCode))
                {
                    return serviceCode2VerNum[verifyCode];
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// 验证是否需要购买高级版
        /// </summary>
        /// <param name="serviceCode">服务编码</param>
        /// <param name="serviceName">服务名称</param>
        /// <param name="ver">高级版版本号</param>
        /// <param name="appVer">工具名称</param>
        /// <param name="showOrderView">是否打开定购界面</param>
        /// <returns></returns>
        public bool NeedOrderHighVer(string serviceCode, string serviceName, int ver
            , string appVer, bool showOrderView)
        {
            // An empty code is treated as needing the higher version.
            if (String.IsNullOrEmpty(serviceCode))
            {
                return true;
            }
            // The "_G" marker on order links is removed before any lookup; Replace drops every
            // "_G" in the code, not only the suffix.
            if (!String.IsNullOrWhiteSpace(serviceCode) && serviceCode.EndsWith("_G")) // 去除购买连接上的标记
            {
                serviceCode = serviceCode.Replace("_G", "");
            }
            // This one code always passes without any order check.
            if (serviceCode == "N170405091321196835")// 专用编码
            {
                return false;
            }
            Tool_productsInfo _Tool_productsInfo = _ToolData.GetToolByCode(serviceCode);
            // A local product whose charge mode contains the free marker passes without consulting
            // the order cache or the service.
            if (_Tool_productsInfo != null
                && _Tool_productsInfo.Chargemode.IndexOf("免费") >= 0)
            {
                return false; // 表示某工具是免费使用的,对其免费放行
            }
            String verService = String.Empty;
            // Uppercased and trimmed to match the keys written by CacheServiceVersion.
            serviceCode = serviceCode.ToUpper().Trim();
            if (verifyCode2ServiceCode.ContainsKey(serviceCode))
            {
                verService = verifyCode2ServiceCode[serviceCode];
                if (serviceCode2VerNum.ContainsKey(verService))
                {
                    int tempVer = serviceCode2VerNum[verService];
                    // A cached version equal to or above the required one passes without a remote
                    // call; for example cached 3 with ver 2 returns false.
                    if (tempVer >= ver) { return false; }
                }
            }

            // The code doubles as the tool name, so any prompt text in payInfo shows the code; the
            // call may refresh the cache through CacheServiceVersion.
            PayInfo payInfo = null; bool payResult = IsShowTryUse(serviceCode, serviceCode, GlobalParam.SP_IS_TRY, out payInfo);
            if (!payResult)
            {
                // The cache is rechecked after the refresh; if the service reported a higher
                // version, the requirement can now pass.
                if (verifyCode2ServiceCode.ContainsKey(serviceCode))
                {
                    verService = verifyCode2ServiceCode[serviceCode];
                    if (serviceCode2VerNum.ContainsKey(verService))
                    {
                        int tempVer = serviceCode2VerNum[verService];
                        if (tempVer >= ver) { return false; }
                    }
                }
            }
            // Reached whenever no check passed, including when IsShowTryUse said no payment but
            // the cached version is still below ver. Example: ver 2, service reports version 1 →
            // cache holds 1, 1 < 2, so the view is shown (if requested) and the method returns
            // true.
            if (showOrderView)
            {
                OrderInfo view = new OrderInfo();
                view.TryUse = true;
                // The order view gets the cached order code when one was found, otherwise the
                // normalised service code.
                if (String.IsNullOrEmpty(verService))
                {
                    view.VerifyCode = serviceCode;
                }
                else
                {
                    view.VerifyCode = verService;
                }
                view.BtnBlank = false;
                view.Title = "温馨提示: 请为产品定购高级版!";
                view.ChargeInfo = "尊敬的用户,您的" + serviceName + "[" + appVer + "]版本偏低或为免费版本,为了保证你更好的用户体验请定购高级版使用!"
                    + Environment.NewLine + "如有问题请在" + appVer + "服务中心反馈给我们,我们将第一时间为您解决问题,谢谢!";

                // The view is only shown when requested; the return value is true either way.
                this._ClickOrderPresenter.ShowOrderView(view);
            }
            return true;
        }

        /// <summary>
        /// 注意在调用本方法前,使用key 要先去除后缀
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="verifyCode"></param>
        /// <param name="verNum"></param>
        internal void CacheServiceVersion(string toolCode, string verifyCode, int verNum)
        {
            // An empty tool code writes nothing.
            if (String.IsNullOrEmpty(toolCode)) return;
            // Example: "abc_g " → ToUpper "ABC_G " → Trim "ABC_G" → Replace "ABC"; uppercasing
            // first means a lowercase "_g" is removed as well.
            toolCode = toolCode.ToUpper().Trim().Replace("_G", "");
            if (String.IsNullOrEmpty(verifyCode))
            {
                // Without an order code the tool code maps to itself, so the version is stored
                // under the tool code.
                verifyCode = toolCode;
            }
            // Later calls overwrite earlier ones; several tools sharing one verifyCode share a
            // single version entry, and the last value written wins. verifyCode is stored without
            // case or trim normalisation.
            verifyCode2ServiceCode[toolCode] = verifyCode;
            serviceCode2VerNum[verifyCode] = verNum;
        }

        /// <summary>
        /// 工具上传功能的具体使用情况 5.9新增 引用通用库
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="funCode"></param>
        /// <param name="operCode"></param>
        /// <param name="isSucceed"></param>
        /// <param name="operTime"></param>
        public void UploadFunUse(string toolCode, string funCode, int operCode, bool isSucceed, DateTime operTime)
        {
            // Nothing is sent when the active count is zero or less; the reply is ignored.
            if (ConfigTextStore.GetActiveCount() <= 0) return;

            // Success is sent as 1 and failure as 0, and the operation code is sent as its string.
            int statusCode = isSucceed ? 1 : 0;
            user.Analysis.SDK.Response.FunUseResponse response = null;
            user.Analysis.SDK.ApiClient.UploadFunUse(ConfigTextStore.ReadConfigTextA(), ConfigTextStore.ReadConfigTextB(), ConfigTextStore.GetActiveCount(), toolCode, funCode, statusCode, operCode.ToString(), operTime, true, out response);
        }

        /// <summary>
        /// 工具上传功能的数量使用情况 5.9新增 引用通用库
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="funCode"></param>
        /// <param name="operCode"></param>
        /// <param name="dataNum"></param>
        /// <param name="dataNum2"></param>
        /// <param name="operTime"></param>
        public void UploadFunDataNum(string toolCode, string funCode, int operCode, int dataNum, int dataNum2, DateTime operTime)
        {
            // Same guard as UploadFunUse; both data counts are passed through unchanged and the
            // reply is discarded.
            if (ConfigTextStore.GetActiveCount() <= 0) return;

            user.Analysis.SDK.Response.FunDataNumResponse response = null;
            user.Analysis.SDK.ApiClient.UploadFunDataNum(ConfigTextStore.ReadConfigTextA(), ConfigTextStore.ReadConfigTextB(), ConfigTextStore.GetActiveCount(), toolCode, funCode, operCode, dataNum, dataNum2, operTime, true, out response);
        }

        /// <summary>
        /// 工具上传遇到的问题 5.9新增 引用通用库
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="funCode"></param>
        /// <param name="faultCode"></param>
        /// <param name="faultName"></param>
        /// <param name="faultDesc"></param>
        /// <param name="faultPic"></param>
        /// <param name="faultPic2"></param>
        public void UploadFaultReason(string toolCode, string funCode, string faultCode, string faultName, string faultDesc, string faultPic, string faultPic2)
        {
            // Same guard as the other usage uploads; the reply is discarded.
            if (ConfigTextStore.GetActiveCount() <= 0) return;

            user.Analysis.SDK.Response.FaultReasonResponse response = null;
            user.Analysis.SDK.ApiClient.UploadFaultReason(ConfigTextStore.ReadConfigTextA(), ConfigTextStore.ReadConfigTextB(), ConfigTextStore.GetActiveCount(), faultPic2, faultCode, faultName, funCode, toolCode, faultDesc, faultPic, true, out response);
        }

        /// <summary>
        /// 根据用户Code获取用户热词集合
        /// </summary>
        /// <param name="SysId"></param>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int SysId)
        {
            // Pure pass-through to the picture directory service, which also owns the keyword
            // data.
            return _PicDirectoryService.GetUserKeyWordList(SysId);
        }

        /// <summary>
        /// 根据用户Code获取用户热词集合
        /// </summary>
        /// <param name="SysId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        public IList<User_keyWord> GetUserKeyWordList(int SysId, int pageIndex, int pageSize, out int totalCount)
        {
            // The out value is preset so it is assigned even before the service writes it.
            totalCount = 0;
            return _PicDirectoryService.GetUserKeyWordList(SysId, pageIndex, pageSize, out totalCount);
        }

        /// <summary>
        /// 获取用户热词
        /// </summary>
        /// <param name="SysId"></param>
        /// <param name="name"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int SysId, string name, int pageIndex, int pageSize, out int totalCount)
        {
            // Paged and filtered by name; totalCount comes straight from the service.
            return _PicDirectoryService.GetUserKeyWordList(SysId, name, pageIndex, pageSize, out totalCount);
        }

        /// <summary>
        /// 获取不是用户热词
        /// </summary>
        /// <param name="SysId"></param>
        /// <param name="name"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public IList<Gather_keyWord> GetGatherKeyWordList(int SysId, string name, int pageIndex, int pageSize, out int totalCount)
        {
            // The out value is preset before the service call overwrites it.
            totalCount = 0;
            return _PicDirectoryService.GetGatherKeyWordList(SysId, name, pageIndex, pageSize, out totalCount);
        }

        /// <summary>
        /// 保存用户关键词同时同步到服务器
        /// </summary>
        /// <param name="SysId"></param>
        /// <param name="keyWord"></param>
        public void SaveAndUploadKeyWord(int SysId, string keyWord)
        {
            // Invalid shop system ids and blank keywords are ignored silently.
            if (SysId <= 0 || String.IsNullOrEmpty(keyWord)) return;
            keyWord = keyWord.Trim();
            if (String.IsNullOrEmpty(keyWord)) { return; }
            // The keyword is only uploaded after the local save reports success, and the upload
            // reply is not checked.
            if (_PicDirectoryService.SaveUserKeyWord(SysId, keyWord))
            {
                if (String.IsNullOrEmpty(uid))
                {
                    // Shares the lazily set uid with UploadUserSortRel.
                    uid = DomainSetting.SopUrl;
                }
                UploadGatherWordRequest req = new UploadGatherWordRequest(uid);
                req.Name = keyWord;
                req.SysId = SysId;
                req.GetResponse();
            }
        }

        /// <summary>
        /// 设置用户热词
        /// </summary>
        /// <param name="SysId"></param>
        /// <param name="keyWords"></param>
        public void SetUserKeyWordSelected(int SysId, IList<String> keyWords)
        {
            // Selection state is stored by the picture directory service.
            _PicDirectoryService.SetUserKeyWordSelected(SysId, keyWords);
        }

        /// <summary>
        /// 删除用户关键词
        /// </summary>
        /// <param name="keyWords"></param>
        public void DeleteUserKeyWord(IList<String> keyWords)
        {
            // Deletion is delegated without a shop id.
            _PicDirectoryService.DeleteUserKeyWord(keyWords);
        }

        /// <summary>
        /// 设置用户热词
        /// </summary>
        /// <param name="SysId"></param>
        /// <param name="keyWords"></param>
        /// <param name="boostWords"></param>
        public void SetUserKeyWordSelected(int SysId, IList<String> keyWords, IList<String> boostWords)
        {
            // Same as the two-argument overload, but it also hands the boost word list to the
            // service.
            _PicDirectoryService.SetUserKeyWordSelected(SysId, keyWords, boostWords);
        }

        /// <summary>
        /// 保存上传图片url到图片空间
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="picSpaceUrl"></param>
        /// <param name="remainSpace"></param>
        /// <param name="isOverrite"></param>
        /// <param name="formCut"></param>
        /// <returns></returns>
        public SavePicUploadInfoResponse SavePicUploadInfo(int shopId,string picSpaceUrl,long remainSpace,bool isOverrite,bool formCut)
        {
            // Each failed check returns a response carrying DEF_ERROR_CODE and a message instead
            // of throwing, in the order id, shop lookup, platform, session key.
            if (shopId <= 0)
            {
                SavePicUploadInfoResponse response = new SavePicUploadInfoResponse();
                response.ErrorCode = Renrafen.ApiClient.ErrorCode.DEF_ERROR_CODE;
                response.ErrorMessage = "没有传店铺标识,请使用店铺标识重试!";
                return response;
            }

            // The shop record comes from the tool server's shop data.
            Sys_shop _Sys_shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            if (_Sys_shop == null)
            {
                SavePicUploadInfoResponse response = new SavePicUploadInfoResponse();
                response.ErrorCode = Renrafen.ApiClient.ErrorCode.DEF_ERROR_CODE;
                response.ErrorMessage = "没有根据店铺标识[" + shopId + "]找到店铺!";
                return response;
            }

            if (_Sys_shop.Sysid != 1 && _Sys_shop.Sysid != 11) // 1淘宝 11天猫
            {
                SavePicUploadInfoResponse response = new SavePicUploadInfoResponse();
                response.ErrorCode = Renrafen.ApiClient.ErrorCode.DEF_ERROR_CODE;
                response.ErrorMessage = "图片自动下载功能,暂不支持该平台!";
                return response;
            }

            // An empty key means the shop has no usable authorisation context.
            String sessionKey = GetSessionKey(_Sys_shop);
            if (String.IsNullOrEmpty(sessionKey))
            {
                SavePicUploadInfoResponse response = new SavePicUploadInfoResponse();
                response.ErrorCode = Renrafen.ApiClient.ErrorCode.DEF_ERROR_CODE;
                response.ErrorMessage = "没有找到店铺授权信息,请使用重新登录去授权!";
                return response;
            }

            // formTp stays true unless the shop has an auth code and its Awssecret starts with
            // "TP".
            bool formTp = true;
            if (!String.IsNullOrEmpty(_Sys_shop.Authcode) && _Sys_shop.Awssecret.StartsWith("TP"))
            {
                formTp = false;
            }

            // Only shops that passed every check reach the picture-move service.
            return TopPicMoveService.SavePicUploadInfo(picSpaceUrl,remainSpace,isOverrite,formTp,sessionKey);
        }

        /// <summary>
        /// 获取图片下载信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public GetPicUploadInfoResponse GetPicUploadInfo(int shopId)
        {
            // A non-positive shop id gets a DEF_ERROR_CODE response instead of a service call.
            if (shopId > 0)
            {
                return TopPicMoveService.GetPicUploadInfo(shopId);
            }
            else
            {
                GetPicUploadInfoResponse response = new GetPicUploadInfoResponse();
                response.ErrorCode = Renrafen.ApiClient.ErrorCode.DEF_ERROR_CODE;
                response.ErrorMessage = "没有传店铺标识!";
                return response;
            }
        }

        /// <summary>
        /// Returns null for a null shop or when the session manager returns no context, which
        /// SavePicUploadInfo turns into an authorisation error.
        /// </summary>
        private string GetSessionKey(Sys_shop _Sys_shop)
        {
            string sessionKey = null;
            if (_Sys_shop != null)
            {
                // Both flags are passed as false; the context is only read for its session key.
                TopContext context = TaobaoSessionManager.GetTopContext(_Sys_shop, false, false);
                if( context != null )
                {
                    sessionKey = context.SessionKey;
                }
            }
            return sessionKey;
        }
    }
}
