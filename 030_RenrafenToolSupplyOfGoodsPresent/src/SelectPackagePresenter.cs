/*
 * Runs the package-selection step of the supply-of-goods tool. When started, it clears stored
 * operation state and records a first step. It checks a chosen data file through the
 * select-package service, works out the matching picture folder, records an operation step and
 * passes the file to the import progress presenter. It also forwards queries to the Mirilio API
 * service and returns the raw strings. Download splits the chosen goods across up to five
 * background threads; they share a counter and a failure list, push progress through
 * ToolServer.InvokeLabel, and the thread reaching the total opens the downloaded-items presenter.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.SupplyOfGoods.IView;
using System.IO;
using System.Windows.Forms;

namespace Renrafen.Tool.SupplyOfGoods.Presenter
{
    /// <summary>
    /// SelectPackagePresenter:选择数据包
    /// </summary>
    public class SelectPackagePresenter : ISelectPackagePresenter
    {

        #region   变量定义

        /// <summary>
        /// 选择数据包服务
        /// </summary>
        private Renrafen.Tool.SupplyOfGoods.IService.ISelectPackageService _selectPackageService;

        /// <summary>
        /// 通用服务
        /// </summary>
        private Renrafen.Tool.SupplyOfGoods.IService.ICommonService _commonService;

        /// <summary>
        /// 选择数据包视图对象
        /// </summary>
        private Renrafen.Tool.SupplyOfGoods.IView.ISelectPackageView _selectPackageView;

        /// <summary>
        /// 店铺数据接口
        /// </summary>
        private IShopData _shopData;

        /// <summary>
        /// 上下架项目服务接口
        /// </summary>
        private Renrafen.Tool.ComModule.CommOperate.IService.ISpItemService _spItemService;

        /// <summary>
        /// 货源api服务接口
        /// </summary>
        private Renrafen.Tool.SupplyOfGoods.IService.IMirilioApiService _mirilioApiService;

        /// <summary>
        /// 当前数量
        /// </summary>
        private int _curValue;

        /// <summary>
        /// 总共数量
        /// </summary>
        private int _allCount;

        /// <summary>
        /// 服务编码
        /// </summary>
        private string _serviceCode = string.Empty;

        /// <summary>
        /// 每次抢占的商品最大数量
        /// </summary>
        private int _maxSnatchCount = 50;

        /// <summary>
        /// Holds the items whose save failed or threw during Download. Worker threads add to it
        /// under a lock on the list itself, and its Count gives the failure figure in each progress
        /// message. Download clears it at the start of each run.
        /// </summary>
        private IList<GoodView> _unDoList = new List<GoodView>(); 

        /// <summary>
        /// 导入进度展现对象
        /// </summary>
        private IImportProgressPresenter _importProgressPresenter;

        /// <summary>
        /// 下载商品展现对象
        /// </summary>
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造声明周期函数
        /// </summary>
        /// <param name="selectPackageView">视图对象</param>
        /// <param name="selectPackageService">服务对象</param>
        /// <param name="commonService">通用服务</param>
        /// <param name="shopData">店铺服务</param>
        /// <param name="spItemService">上下架项目服务接口</param>
        /// <param name="miriLioApiService">货源api服务接口</param>
        public SelectPackagePresenter(Renrafen.Tool.SupplyOfGoods.IView.ISelectPackageView selectPackageView, Renrafen.Tool.SupplyOfGoods.IService.ISelectPackageService selectPackageService, Renrafen.Tool.SupplyOfGoods.IService.ICommonService commonService, IShopData shopData, Renrafen.Tool.ComModule.CommOperate.IService.ISpItemService spItemService, Renrafen.Tool.SupplyOfGoods.IService.IMirilioApiService miriLioApiService)
        {
            // The item service gets the tool code as soon as it is stored, before any presenter
            // method can call it.
            _spItemService = spItemService;
            //初始化服务编码
            _spItemService.ToolCode = Renrafen.Tool.SupplyOfGoods.Common.CommonData.ToolCode;

            _shopData = shopData;
            _selectPackageService = selectPackageService;
            _commonService = commonService;
            _selectPackageView = selectPackageView;
            // Gives the view a reference back to this presenter, so the view can reach the public
            // handlers below.
            _selectPackageView.Presenter = this;

            _mirilioApiService = miriLioApiService;
        }
        
        /// <summary>
        /// 进度操作类
        /// </summary>
        public IImportProgressPresenter ImportProgressPresenter
        {
            get
            {
                // Resolved through ObjectGetter on first read. A value assigned through the setter
                // is used instead, and assigning null makes the next read resolve a fresh one.
                if (_importProgressPresenter == null)
                {
                    _importProgressPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IImportProgressPresenter>();
                }
                return _importProgressPresenter;
            }
            set
            {
                _importProgressPresenter = value;
            }
        }

        /// <summary>
        /// 进度展示操作类
        /// </summary>
        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            get
            {
                // Resolved lazily in the same way as ImportProgressPresenter. Here it is read only
                // by EndUploadProgress, which runs on the UI thread.
                if (_showDownloadItemsPresenter == null)
                {
                    _showDownloadItemsPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }
                return _showDownloadItemsPresenter;
            }
            set
            {
                _showDownloadItemsPresenter = value;
            }
        }

        #endregion
        #region 视图跳转部分

        /// <summary>
        /// 导航到开始视图
        /// </summary>
        public void Start()
        {
            //初始化是否水印图为否
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ThisIsWaterPic", Renrafen.Tool.SupplyOfGoods.Common.CommonData.ToolCode, "false");

            //为了保证取到的操作数据都是本次操作的，需要先把之前未操作的数据清空
            _selectPackageService.Clear();

            //同时清除之前保存的操作步骤
            OperateService.ClearAllStep();

            //清除之前保存的上下架项目信息
            _spItemService.ClearAll();
            //加入本次操作项
            Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData operationData = OperateService.GetLastStep();
            // This runs after the clears above. If no earlier step is returned, a new record is
            // made with the current time and the logged-in user name. Either way Option is set to
            // 0 and the record is added as a step, and only then is the view shown.
            if (operationData == null)
            {
                operationData = new Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData();
                operationData.ModifyTime = DateTime.Now;
                operationData.RenrafenUserName = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
            }
            operationData.Option = 0;
            OperateService.AddStep(operationData);

            _selectPackageView.ShowView();
        }
        #endregion

        #region 通用方法实现
        /// <summary>
        /// 展示店铺信息
        /// </summary>
        private void BingShopList()
        {
            // Reads shops from ToolServer.ShopData, not from the injected _shopData, passing the
            // values 1 and 2 as the filter. A null result leaves the view's shop list unchanged.
            IShopData shopData = ToolServer.ShopData;
            IList<Renrafen.CommonUtil.BeanWithImg> shopWithImg = shopData.GetShopBeanImgsBySys(new int[] { 1, 2 });
            if (shopWithImg != null)
            {
                _selectPackageView.BindShopList(shopWithImg);
            }
        }

        /// <summary>
        /// 处理文件的选择操作
        /// </summary>
        /// <param name="fileName">文件名称</param>
        public bool OnCheckFile(string fileName,out Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum sysEnum)
        {
            // result starts false and sysEnum starts as 等待检测. A null or empty file name therefore
            // returns false with that value and no message. On a failed check, the service's
            // message is shown and false is returned, with sysEnum as the service set it.
            bool result = false;
            sysEnum = Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum.等待检测;
            if (!string.IsNullOrEmpty(fileName))
            {
                string msg = string.Empty;
                bool handleResult = _selectPackageService.CheckFile(fileName, out msg,out sysEnum);
                if (!handleResult)
                {
                    _selectPackageView.ShowMessage(msg);
                    result = false;
                }
                else
                {
                    #region 展示目标系统信息
                    // Without a separator there is no parent directory to search. The result then
                    // stays false even though the file check passed.
                    if (fileName.Length > 0 && fileName.LastIndexOf(Path.DirectorySeparatorChar) >= 0)
                    {
                        // Example for C:\data\pkg.csv: the parent C:\data is listed. If it has
                        // exactly one subfolder, say C:\data\pics, that becomes the picture path.
                        // Otherwise the file name without its extension, C:\data\pkg, is used.
                        IList<Sys_sysInfo> sysInfoList = _selectPackageService.GetAimSysList(sysEnum);
                        
                        string photoPath = "";

                        string[] strs = Directory.GetDirectories(fileName.Substring(0, fileName.LastIndexOf(Path.DirectorySeparatorChar)));
                        if (strs.Length == 1)
                        {
                            photoPath = strs[0];
                        }
                        else
                        {
                            // If the parent has zero or several subfolders and the name has no
                            // dot, no picture path can be made. False is returned before the
                            // system list is shown.
                            if (fileName.LastIndexOf(".") < 0)
                            {
                                result = false;
                                return result;
                            }
                            else
                            {
                                photoPath = fileName.Substring(0, fileName.LastIndexOf("."));
                            }
                        }
                        // The view receives the detected system, its target system list and the
                        // derived picture path. This is the only place result becomes true.
                        _selectPackageView.ShowSysList(sysEnum, sysInfoList, photoPath);
                        result = true;
                    }
                    #endregion
                }
            }
            return result;
        }

        /// <summary>
        /// 开始新的导入
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="photoPath">文件路径</param>
        public void OnNextStep(string fileName,string photoPath)
        {
            // The file is checked again here, and this check also yields the sysEnum stored in the
            // step record below. A failed check shows the message and stops before any step is
            // recorded or any import starts.
            string msg = string.Empty;
            Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum sysEnum = Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum.等待检测;

            //检测文件是否允许
            bool handleResult = _selectPackageService.CheckFile(fileName, out msg,out sysEnum);
            if (!handleResult)
            {
                _selectPackageView.ShowMessage(msg);
                return;
            }

            // An empty picture folder needs the user's confirmation. Declining returns without
            // recording a step or starting the import.
            int photoCnt = _selectPackageService.GetPhotoCnt(photoPath);
            if (photoCnt == 0)
            {
                msg = "图片文件夹为空，是否继续？";
                bool isGo = _selectPackageView.ShowConfirm(msg);
                if (!isGo)
                {
                    return;
                }
                else
                {
                    // Both branches record the same step: Option 2, the current time, the user
                    // name and the detected system cast to int. The step is added before the file
                    // and picture path are handed to the import progress presenter.
                    Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData operationData = new Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData();
                    operationData.Option = 2;
                    operationData.ModifyTime = DateTime.Now;
                    operationData.RenrafenUserName = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
                    operationData.SysId = (int)sysEnum;
                    OperateService.AddStep(operationData);

                    //导入开始
                    this.ImportProgressPresenter.Start(fileName, photoPath);
                }
            }
            else
            {
                Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData operationData = new Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData();
                operationData.Option = 2;
                operationData.ModifyTime = DateTime.Now;
                operationData.RenrafenUserName = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
                operationData.SysId = (int)sysEnum;
                OperateService.AddStep(operationData);

                //导入开始
                this.ImportProgressPresenter.Start(fileName, photoPath);
            }
        }

        /// <summary>
        /// 开始新的导入(自定义)
        /// </summary>
        public void OnNextStepAndUpLoad(Self_StepInfo fileInfo)
        {
            // Takes the file name and picture path from the step info object. It applies the same
            // file check and empty-folder prompt as OnNextStep.
            string fileName = fileInfo.Sourcefilename;
            string msg = string.Empty;
            Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum sysEnum = Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum.等待检测;

            //检测文件是否允许
            bool handleResult = _selectPackageService.CheckFile(fileName, out msg, out sysEnum);
            if (!handleResult)
            {
                _selectPackageView.ShowMessage(msg);
                return;
            }
            string photoPath = fileInfo.Sourcephotopath;
            int photoCnt = _selectPackageService.GetPhotoCnt(photoPath);
            if (photoCnt == 0)
            {
                msg = "图片文件夹为空，是否继续？";
                bool isGo = _selectPackageView.ShowConfirm(msg);
            }
        }

        /// <summary>
        /// 添加新的商铺
        /// </summary>
        public void AddNewShop()
        {
            // When the shop data reports false, the view is left as it is. On success the view is
            // rebound from GetShopBeanImgs, which takes no system filter, unlike the call in
            // BingShopList.
            if (!_shopData.AddNewShop())
            {
                return;
            }
            IList<Renrafen.CommonUtil.BeanWithImg> shopWithImg = _shopData.GetShopBeanImgs();
            if (shopWithImg != null)
            {
                _selectPackageView.BindShopList(shopWithImg);
            }
        }

        /// <summary>
        /// 通过店铺id获取店铺系统ID
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        public int GetSysIdByShopId(int shopId,out string shopName)
        {
            // Returns 0 and an empty name when shopId is zero or negative, or when no shop is
            // found. For a found shop, its base data is refreshed first. The system id and name
            // are then read from the shop object already fetched.
            string name = string.Empty;
            int sysId = 0;
            if (shopId > 0)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                if (shop != null)
                {
                    ToolServer.ShopData.RefreshShopBaseData(shopId);
                    sysId = shop.Sysid;
                    name = shop.Name;
                }
            }
            shopName = name;
            return sysId;
        }

        #endregion

        #region 第三方支付
        /// <summary>
        /// 获取支付信息
        /// </summary>
        private void GetPayMessage()
        {
        }

        /// <summary>
        /// 重复获取支付返回信息
        /// </summary>
        public void RefGetPayMessage()
        {
            GetPayMessage();
        }

        /// <summary>
        /// 通过拉卡拉卡进行支付
        /// </summary>
        public void OnPayByLklb()
        {
        }


        /// <summary>
        /// 处理文件的选择操作,不修改图片文件夹
        /// </summary>
        /// <param name="fileName">文件名称</param>
        public bool OnCheckFileNoModifyPhotoPath(string fileName,out string msg)
        {
            // Runs the same file check as OnCheckFile but never touches the view or works out a
            // picture path. The service message comes back through msg and the detected system is
            // dropped. An empty name gives false with an empty message.
            bool result = false;
            msg = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                string tempMsg = string.Empty;
                Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum sysEnum = Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum.等待检测;
                bool handleResult = _selectPackageService.CheckFile(fileName, out tempMsg, out sysEnum);
                if (!handleResult)
                {
                    msg = tempMsg;
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        #endregion

        #region 调用货源Api

        /// <summary>
        /// 获取货源店铺列表
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns></returns>
        public string GetMirilioShopList(string userName)
        {
            //传递参数设置
            Dictionary<string, string> param = new Dictionary<string, string>();
            // Each Mirilio query sends to ApiRequestUrl.RequestUrl with the "good" group and
            // differs only in endpoint and parameters. The service's response string is returned
            // unparsed.
            param.Add("userName", userName);
            return _mirilioApiService.RequestData(ApiRequestUrl.RequestUrl, "good", ApiRequestUrl.SearchShop, param);
        }

        /// <summary>
        /// 获取货源类目列表
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns></returns>
        public string GetMirilioClassList(string userName)
        {
            //传递参数设置
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("userName", userName);
            // Same request shape as the shop list, sent to the all-categories endpoint.
            return _mirilioApiService.RequestData(ApiRequestUrl.RequestUrl, "good", ApiRequestUrl.SearchClassAll, param);
        }

        /// <summary>
        /// 获取货源商品列表
        /// </summary>
        /// <param name="param">请求参数</param>
        /// <returns></returns>
        public string GetMirilioPageGoods(Dictionary<string, string> param)
        {
            // The caller builds the parameters and they are passed on unchanged, here to the paged
            // goods endpoint. GetMirilioGoodsList below does the same for the full goods endpoint.
            return _mirilioApiService.RequestData(ApiRequestUrl.RequestUrl, "good", ApiRequestUrl.SearchGoodsPage, param);
        }

        /// <summary>
        /// 获取所有货源商品列表
        /// </summary>
        /// <param name="param">请求参数</param>
        /// <returns></returns>
        public string GetMirilioGoodsList(Dictionary<string, string> param)
        {
            return _mirilioApiService.RequestData(ApiRequestUrl.RequestUrl, "good", ApiRequestUrl.SearchGoods, param);
        }


        #region   采集信息

        /// <summary>
        /// 采集信息
        /// </summary>
        /// <param name="itemList">项目清单</param>
        public void Download(IList<GoodView> itemList)
        {
            //初始化进度条参数
            ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
            // _allCount is the target that DownloadData compares against to decide when to finish.
            // _curValue and _unDoList are reset here, so a second call starts from zero.
            _allCount = itemList.Count;
            _curValue = 0;
            _unDoList.Clear();
            // The first progress state goes through the thread-safe wrappers, so Download works
            // whether it is called on the UI thread or elsewhere.
            progressBarViewEntity.CurValue = 0;

            progressBarViewEntity.MaxValue = itemList.Count;
            progressBarViewEntity.ProgressInfo = "正在采集......";
            progressBarViewEntity.TaskInfo = "采集数据";
            InitialAndShowInfo(progressBarViewEntity);
            //进度展示
            ShowCurrentProgressInfo(progressBarViewEntity);

            #region   采集

            // The item tables are cleared once, before the threads start saving.
            _mirilioApiService.ClearAll();
            //分成5线程处理goodList
            IList<GoodView> goodInfo1 = new List<GoodView>();
            IList<GoodView> goodInfo2 = new List<GoodView>();
            IList<GoodView> goodInfo3 = new List<GoodView>();
            IList<GoodView> goodInfo4 = new List<GoodView>();
            IList<GoodView> goodInfo5 = new List<GoodView>();
            // Items are dealt round-robin by index modulo 5. With 12 items, bucket 1 gets indices
            // 0, 5 and 10, bucket 2 gets 1, 6 and 11, and buckets 3 to 5 get two each. Fewer than
            // five items leave the later buckets empty.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (i % 5 == 0)
                {
                    goodInfo1.Add(itemList[i]);
                }
                else if (i % 5 == 1)
                {
                    goodInfo2.Add(itemList[i]);
                }
                else if (i % 5 == 2)
                {
                    goodInfo3.Add(itemList[i]);
                }
                else if (i % 5 == 3)
                {
                    goodInfo4.Add(itemList[i]);
                }
                else
                {
                    goodInfo5.Add(itemList[i]);
                }
            }
            // A thread starts only for a non-empty bucket, so 3 items start 3 threads. With an
            // empty list no thread starts, the bar stays at 0 and the downloaded-items view is not
            // opened. Background threads do not keep the process alive when the application exits.
            if (goodInfo1.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DownloadData));
                thread.IsBackground = true;
                thread.Start(goodInfo1);
            }
            if (goodInfo2.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DownloadData));
                thread.IsBackground = true;
                thread.Start(goodInfo2);
            }
            if (goodInfo3.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DownloadData));
                thread.IsBackground = true;
                thread.Start(goodInfo3);
            }
            if (goodInfo4.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DownloadData));
                thread.IsBackground = true;
                thread.Start(goodInfo4);
            }
            if (goodInfo5.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DownloadData));
                thread.IsBackground = true;
                thread.Start(goodInfo5);
            }

            #endregion
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="viewEntity">进度条参数</param>
        private void Intitial(ProgressBarViewEntity viewEntity)
        {
            // These plain forwarders must run on the UI thread. The matching Info and Safe
            // wrappers get them there.
            this.ImportProgressPresenter.Intitial(viewEntity);
        }

        /// <summary>
        /// 安全线程初始化进度条
        /// </summary>
        /// <param name="viewEntity">进度条参数</param>
        private void IntitialInfo(ProgressBarViewEntity viewEntity)
        {
            // ToolServer.InvokeLabel serves as the UI-thread anchor. Off the UI thread, the call
            // is marshalled with Control.Invoke, which blocks the worker until the UI has run it.
            // On the UI thread it runs directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                IntitialDel del = Intitial;
                ToolServer.InvokeLabel.Invoke(del, viewEntity);
            }
            else
            {
                Intitial(viewEntity);
            }
        }

        /// <summary>
        /// 展示当前进度
        /// </summary>
        /// <param name="viewEntity">当前进度</param>
        private void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            this.ImportProgressPresenter.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 安全线程展示当前进度
        /// </summary>
        /// <param name="viewEntity">当前进度</param>
        private void ShowCurrentProgressInfo(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                // IntitialDel is used because its signature matches ShowCurrentProgress.
                IntitialDel del = ShowCurrentProgress;
                ToolServer.InvokeLabel.Invoke(del, viewEntity);
            }
            else
            {
                ShowCurrentProgress(viewEntity);
            }
        }

        /// <summary>
        /// 初始化并展示进度条
        /// </summary>
        /// <param name="viewEntity">进度条参数</param>
        private void InitialAndShow(ProgressBarViewEntity viewEntity)
        {
            this.ImportProgressPresenter.InitialAndShow(viewEntity);
        }

        /// <summary>
        /// 安全线程初始化并展示进度条
        /// </summary>
        /// <param name="viewEntity">进度条参数</param>
        private void InitialAndShowInfo(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                // Same marshalling as IntitialInfo. Download calls this once to set up and show
                // the bar before any worker starts.
                IntitialDel del = InitialAndShow;
                ToolServer.InvokeLabel.Invoke(del, viewEntity);
            }
            else
            {
                InitialAndShow(viewEntity);
            }
        }


        /// <summary>
        /// 采集多线程
        /// </summary>
        /// <param name="itemList"></param>
        private void DownloadData(object itemList)
        {
            // The argument is one of Download's buckets. curValue keeps the last shared count this
            // thread obtained, and it stays 0 for an empty bucket.
            IList<GoodView> data = itemList as IList<GoodView>;
            int curValue = 0;
            if (data.Count > 0)
            {
                foreach (var item in data)
                {
                    try
                    {
                        // An item counts as failed when saving returns zero or less, or when
                        // fetching or saving throws. A detail with no SpItem or an empty name is
                        // neither saved nor counted as failed, but it still advances the progress.
                        ItemDetailTaobaoViewEntity tbViewEntity = _mirilioApiService.GetTaobaoDetails(item);
                        if (tbViewEntity != null && tbViewEntity.SpItem != null && !string.IsNullOrEmpty(tbViewEntity.SpItem.Name))
                        {
                            if (_mirilioApiService.SaveItemDetail(tbViewEntity) <= 0)
                            {
                                lock (_unDoList)
                                {
                                    _unDoList.Add(item);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        lock (_unDoList)
                        {
                            _unDoList.Add(item);
                        }
                        // The goods name and exception message are logged, and the loop goes on to
                        // the next item.
                        Renrafen.CommonUtil.Log.WriteLog("商品【" + item.Goods.Name + "】保存失败：" + e.Message);
                    }
                    // Interlocked.Increment gives each processed item a distinct count across all
                    // threads. With 12 items, exactly one increment returns 12. The failure figure
                    // in the message is the list size at this moment.
                    curValue = Interlocked.Increment(ref _curValue);
                    ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                    viewEntity.CurValue = curValue;
                    viewEntity.MaxValue = _allCount;
                    viewEntity.TaskInfo = "采集数据";
                    viewEntity.ProgressInfo = "总共" + _allCount + "条，已采集" + viewEntity.CurValue + "条，失败" + _unDoList.Count + "条";
                    ShowCurrentProgressInfo(viewEntity);
                }
            }
            // Every thread makes this check when its share is done. Only the thread whose own
            // increment gave the final count moves on to the downloaded-items view, so it starts
            // once.
            if (curValue == _allCount)
            {
                EndUploadProgressSafe();
            }
        }

        /// <summary>
        /// Delegate types for passing these methods to Control.Invoke, which needs a concrete
        /// delegate type.
        /// </summary>
        private delegate void IntitialDel(ProgressBarViewEntity viewEntity);
        private delegate void ShowCurrentProgressDel(ProgressBarViewEntity viewEntity);
        private delegate void EndUploadProgressDel();

        /// <summary>
        /// 安全线程调用结束操作
        /// </summary>
        private void EndUploadProgressSafe()
        {
            // Same marshalling as IntitialInfo, using the parameterless delegate.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndUploadProgressDel del = EndUploadProgress;
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                EndUploadProgress();
            }
        }

        /// <summary>
        /// 采集完毕后展示已下载商品
        /// </summary>
        private void EndUploadProgress()
        {
            // Opens the downloaded-items presenter once collection finishes. EndUploadProgressSafe
            // makes sure this runs on the UI thread.
            this.ShowDownloadItemsPresenter.Start();
        }

        #endregion


        #endregion

        #region 操作服务

        /// <summary>
        /// 操作服务
        /// </summary>
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService _operateService;

        /// <summary>
        /// 操作服务
        /// </summary>
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService OperateService
        {
            get
            {
                // Created on first use and given the tool code only at that point. A service
                // assigned through the setter keeps whatever tool code it already had.
                if (_operateService == null)
                {
                    _operateService = Renrafen.ToolBox.Common.ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.IOperateService>();
                    _operateService.ToolCode = Renrafen.Tool.SupplyOfGoods.Common.CommonData.ToolCode;
                }
                return _operateService;
            }
            set
            {
                _operateService = value;
            }
        }
        #endregion
    }
}
