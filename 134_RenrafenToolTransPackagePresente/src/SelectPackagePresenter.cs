/*
 * Drives the first screen of the package transfer tool. On start it resets the selection service,
 * step history and sale data, records a function-selection step and shows the view. The view calls
 * back to check a chosen data file: the selection service validates it and classifies it into a
 * SysEnum, and on success the target system list and a folder name are pushed back to the view.
 * Moving on checks the file again, counts photos (asking the user when there are none), records an
 * import-settings step carrying the system id, and hands the file and photo path to the import
 * progress presenter. The operate service and import presenter are resolved lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.Tool.TransPackage.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.IService;
using ICommonService = Renrafen.Tool.TransPackage.IService.ICommonService;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.TransPackage.Presenter
{
    public class SelectPackagePresenter:ISelectPackagePresenter
    {
        #region 变量
        private string _serviceCode=string.Empty;
        private ISelectPackageService _selectPackageService;
        private ICommonService _commonService;
        private ISelectPackageView _selectPackageView;
        private IShopData _shopData;
        private ISpItemService _spItemService;
        private int _maxSnatchCount=50;
        private IImportProgressPresenter _importProgressPresenter;
        private IOperateService _operateService;
        #endregion

        #region 构造
        /// <summary>
        /// Registers itself as the view's presenter so view events route back here, and tags the
        /// sale item service with the tool code before any use.
        /// </summary>
        public SelectPackagePresenter(ISelectPackageView selectPackageView
            , ISelectPackageService selectPackageService
            , ICommonService commonService, IShopData shopData
            , ISpItemService spItemService)
        {
            this._spItemService = spItemService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._shopData = shopData;
            this._selectPackageService = selectPackageService;
            this._commonService = commonService;
            this._selectPackageView = selectPackageView;
            this._selectPackageView.Presenter = this;
            
        }
        #endregion

        #region 服务声明

        /// <summary>
        /// Resolved through ObjectGetter on the first get; an instance assigned through the setter
        /// is kept instead.
        /// </summary>
        public IImportProgressPresenter ImportProgressPresenter
        {
            get
            {
                if (_importProgressPresenter == null)
                    _importProgressPresenter = ObjectGetter.GetPresenter<IImportProgressPresenter>();
                return _importProgressPresenter;
            }
            set
            {
                _importProgressPresenter = value;
            }
        }

        /// <summary>
        /// ToolCode is set only when the getter creates the instance, so an instance assigned
        /// through the setter keeps its own ToolCode.
        /// </summary>
        private IOperateService OperateService
        {
            get
            {
                if (_operateService == null)
                {
                    _operateService = Renrafen.ToolBox.Common.ObjectGetter.GetService<IOperateService>();
                    _operateService.ToolCode = CommonData.ToolCode;
                }
                return _operateService;
            }
            set
            {
                _operateService = value;
            }
        }

        #endregion

        #region 界面按钮事件
        /// <summary>
        /// 界面启动时，初始化数据
        /// </summary>
        public void Start()
        {
            // Resets the user config value "ThisIsWaterPic" to "false" for this tool each time the
            // screen starts.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ThisIsWaterPic", CommonData.ToolCode, "false");
            _selectPackageService.Clear();
            this.OperateService.ClearAllStep();//清除历史记录
            _spItemService.ClearAll();//清除售配数据
            //向操作步骤中添加记录
            OperationData operationData = this.OperateService.GetLastStep();
            if (operationData == null)
            {
                operationData = new OperationData();
                operationData.ModifyTime = DateTime.Now;
                operationData.RenrafenUserName = CurrentLoginUser.UserName;
            }
            // Option is forced to function selection in both cases, which ToolPresenter.OnOpenTool
            // reads to decide to reopen this screen.
            operationData.Option = (int)StepEnum.功能选择;
            this.OperateService.AddStep(operationData);

            this._selectPackageView.ShowView();

        }

        /// <summary>
        /// 绑定客户列表
        /// </summary>
        private void BingShopList()
        {
            IShopData shopData = ToolServer.ShopData;
            // Requests shops for system codes 1 and 2 only; a null result leaves the view's list
            // unchanged.
            IList<Renrafen.CommonUtil.BeanWithImg> list = shopData.GetShopBeanImgsBySys(new int[] { 1,2});
            if (list != null)
            {
                this._selectPackageView.BindShopList(list);
            }
        }

        /// <summary>
        /// 选择转包数据文件
        /// </summary>
        /// <param name="fileName">数据文件路径名称</param>
        public bool OnCheckFile(string fileName, out SysEnum sysEnum)
        {
            // Returns true only when the service accepts the file and a folder name can be
            // derived; an empty name returns false with sysEnum left at 普通售配 and no message.
            bool flag = false;
            sysEnum = SysEnum.普通售配;
            if (!string.IsNullOrEmpty(fileName))
            {
                string msg = string.Empty;

                if (!this._selectPackageService.CheckFile(fileName,out msg,out sysEnum))
                {
                    this._selectPackageView.ShowMessage(msg);
                    flag = false;
                }
                else
                {
                    //2011-11-14修改,不管什么数据格式先取序列列表，发现问题了也不影响转包工具的使用
                    #region 这部分是为了绑定序列列表
                    if (fileName.Length <= 0 || fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) < 0)
                    {
                        flag = false;
                    }
                    else
                    {
                        IList<Sys_sysInfo> lstSysInfo = this._selectPackageService.GetAimSysList(sysEnum);
                        string folderName = string.Empty;
                        // Example: for C:\data\pack.dat with exactly one subfolder C:\data\img,
                        // that subfolder is used; with zero or several subfolders the folder
                        // becomes C:\data\pack.
                        string[] directories = System.IO.Directory.GetDirectories(fileName.Substring(0, fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
                        if (directories.Length == 1)
                        {
                            folderName = directories[0];
                        }
                        else
                        {
                            // A path with no dot returns false before the system list is shown.
                            if (fileName.LastIndexOf(".") < 0)
                            {
                                flag = false;
                                return flag;
                            }
                            folderName = fileName.Substring(0, fileName.LastIndexOf("."));
                        }
                        this._selectPackageView.ShowSysList(sysEnum, lstSysInfo, folderName);
                        flag = true;
                    }
                    #endregion
                }
            }
            return flag;
        }

        /// <summary>
        /// 进入下一步
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="photoPath"></param>
        public void OnNextStep(string fileName, string photoPath)
        {
            string msg = string.Empty;
            SysEnum sysEnum=SysEnum.普通售配;
            // The file is checked again here; a failed check shows the service's message and
            // records no step.
            if (!this._selectPackageService.CheckFile(fileName ,out msg , out sysEnum))
            {
                this._selectPackageView.ShowMessage(msg);
                return;
            }
            int photoCnt = this._selectPackageService.GetPhotoCnt(photoPath);
            // With no photos the user must confirm; cancelling returns without recording a step.
            // Both branches then record the same step and start the import.
            if (photoCnt == 0)
            {
                msg = "图片文件夹为空，是否继续？";
                if (!this._selectPackageView.ShowConfirm(msg)) return;
                //添加选择数据步骤
                OperationData operationData1 = new OperationData();
                operationData1.Option = (int)StepEnum.转包数据导入设置;
                operationData1.ModifyTime = DateTime.Now;
                operationData1.RenrafenUserName = CurrentLoginUser.UserName;
                //保存商派系列类型
                operationData1.SysId = (int)sysEnum;
                this.OperateService.AddStep(operationData1); 
                // The getter resolves the import presenter on first use.
                this.ImportProgressPresenter.Start(fileName, photoPath);
                return;
            }
            else
            {
                OperationData operationData = new OperationData();
                operationData.Option = (int)StepEnum.转包数据导入设置;
                operationData.ModifyTime = DateTime.Now;
                operationData.RenrafenUserName = CurrentLoginUser.UserName;
                operationData.SysId = (int)sysEnum;
                this.OperateService.AddStep(operationData);
                this.ImportProgressPresenter.Start(fileName, photoPath); 
            }
        }

        /// <summary>
        /// 进入下一步并上传数据
        /// </summary>
        /// <param name="fileInfo"></param>
        public void OnNextStepAndUpLoad(DbEntity.Self_StepInfo fileInfo)
        {
            // Validates the step info's source file and asks for confirmation when its photo
            // folder is empty; no step is recorded and no import is started here.
            string fileName = fileInfo.Sourcefilename;
            string msg = string.Empty;
            SysEnum sysEnum = SysEnum.普通售配;
            if (!this._selectPackageService.CheckFile(fileName, out msg, out sysEnum))
            {
                this._selectPackageView.ShowMessage(msg);
                return;
            }

            string photoPath = fileInfo.Sourcephotopath;
            int photoCnt = this._selectPackageService.GetPhotoCnt(photoPath);
            if (photoCnt == 0)
            {
                msg = "图片文件夹为空，是否继续？";
                bool blResult = this._selectPackageView.ShowConfirm(msg);
            }
        }

        /// <summary>
        /// 填写新客户
        /// </summary>
        public void AddNewShop()
        {
            // Returns early when adding the shop does not succeed; otherwise rebinds the full shop
            // list from GetShopBeanImgs, unfiltered by system.
            if (!this._shopData.AddNewShop()) return;
            //重新绑定
            IList<Renrafen.CommonUtil.BeanWithImg> list = this._shopData.GetShopBeanImgs();
            if (list != null)
            {
                this._selectPackageView.BindShopList(list);
            }
        }

        /// <summary>
        /// 根据客户ID获取系列名称
        /// </summary>
        /// <param name="shopId">客户ID</param>
        public int GetSysIdByShopId(int shopId,out string shopName)
        {
            // Non-positive or unknown ids return 0 with an empty name; a found shop has its base
            // data refreshed before its Sysid and Name are returned.
            string sysName = string.Empty;
            int shopSysId = 0;
            if (shopId > 0)
            {
                Renrafen.ToolBox.DbEntity.Sys_shop entity = ToolServer.ShopData.GetShopById(shopId);
                if (entity != null)
                {
                    ToolServer.ShopData.RefreshShopBaseData(shopId);
                    shopSysId = entity.Sysid;
                    sysName = entity.Name;
                }
            }
            shopName=sysName;
            return shopSysId;
        }

        #endregion

        #region 青蛙支付
        /// <summary>
        /// 获取青蛙支付前相关信息
        /// </summary>
        private void GetPayMessage()
        {
        }
        /// <summary>
        /// 青蛙支付成功后刷新账户信息
        /// </summary>
        public void RefGetPayMessage()
        {
            GetPayMessage();
        }

        /// <summary>
        /// 进行青蛙支付
        /// </summary>
        public void OnPayByLklb()
        {
        }

        #endregion

        /// <summary>
        /// Runs the same service check as OnCheckFile but reports the message only through msg and
        /// leaves the view untouched; the detected system type is discarded. An empty name returns
        /// false with an empty msg.
        /// </summary>
        public bool OnCheckFileNoModifyPhotoPath(string fileName, out string msg)
        {
            bool flag = false;
            msg = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                string preMsg = string.Empty;
                SysEnum sysEnum=SysEnum.普通售配;
                bool index = this._selectPackageService.CheckFile(fileName ,out preMsg ,out sysEnum );

                if (!index)
                {
                    msg = preMsg;
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            return flag;

        }
    }
}
