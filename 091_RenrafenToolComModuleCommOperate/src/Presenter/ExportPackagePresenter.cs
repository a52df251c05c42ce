/*
 * Drives the export-package page of the wizard. Start reads the last recorded operation step,
 * works out the export folder and a timestamped CSV name for the step's system, shows the view and
 * records the step with the ExportPackage option. OnExport stores the chosen file and photo paths
 * in that step and hands off to a progress presenter. The picture-move methods list transferred
 * item ids that match a local item, then either move those items' pictures or count them. Related
 * step presenters are created on first use and given this presenter's ToolCode, and OnBeforeStep
 * goes back to the transfer-detail page.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.Views;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.Service;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class ExportPackagePresenter : CommonBasePresenter, IExportPackagePresenter
    {
        private IExportPackageService _exportPackageService;

        private ICommonService _commonService;
        private IExportPackageView _exportPackageView;
        private IExportCompleteView _exportCompleteView;
        public IOperateService _operationService; 
        public ISpItemService _spItemService;
        private IPicMovePresenter _picMovePresenter;
        /// <summary>
        /// 当前导出是哪个系统的，这里注意因为会返回到该页面因此sy重新从数据库中获取了
        /// </summary>
        private int sysId;
        private IChooseShopPresenter _chooseShopPresenter;

        private IPicWaterMarkUcPresenter _picWaterMarkUcPresent;

        private ITransDetailPresenter _transDetailPresenter;

        private ISetTransSortPresenter _setTransSortPresenter;
        public  ISpTransferRecordService _spTransferRecordService;

        public ExportPackagePresenter(IExportPackageView exportPackageView,
            IExportPackageService exportPackageService,
            ICommonService commonService,
            IExportCompleteView exportCompleteView,
            IOperateService operationService,
            ISpItemService spItemService)
        {
            _spItemService = spItemService;
            _exportCompleteView = exportCompleteView;
            _exportPackageService = exportPackageService;
            // The service gets the ToolCode value held at construction time.
            _exportPackageService.ToolCode = ToolCode;
            _commonService = commonService;
            _exportPackageView = exportPackageView;
            _exportPackageView.Presenter = this;
            _operationService = operationService;

            RegisterService(_exportPackageService);
            RegisterService(_commonService);
            RegisterService(_operationService);
            RegisterService(_spItemService);
            
        }
        public int SysId
        {
            get { return sysId; }
            set { sysId = value; }
        }

        /// <summary>
        /// 手机端图片移动Presenter
        /// </summary>
        public IPicMovePresenter PicMovePresenter
        {
            get 
            {
                if (_picMovePresenter == null)
                {
                    // Created through ObjectGetter on first access with the current ToolCode. The
                    // other child presenters below follow the same pattern, and an instance set
                    // through a setter skips that ToolCode assignment.
                    _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                    _picMovePresenter.ToolCode = ToolCode;
                }
                return _picMovePresenter;
            }
            set 
            {
                _picMovePresenter = value;
            }
        }

        public IChooseShopPresenter ChooseShopPresenter 
        {
            get 
            {
                if (_chooseShopPresenter == null) 
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    _chooseShopPresenter.ToolCode = ToolCode;
                }
                return _chooseShopPresenter;
            }
            set 
            {
                _chooseShopPresenter = value;
            }
        }

        public IPicWaterMarkUcPresenter PicWaterMarkUcPresent
        {
            get 
            {
                if (_picWaterMarkUcPresent == null)
                {
                    _picWaterMarkUcPresent = ObjectGetter.GetPresenter<IPicWaterMarkUcPresenter>();
                    _picWaterMarkUcPresent.ToolCode = ToolCode;
                }

                return _picWaterMarkUcPresent;
            }
            set 
            {
                _picWaterMarkUcPresent = value;
            }
        }

        public ITransDetailPresenter TransDetailPresenter
        {
            get 
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = ToolCode;
                }
                return _transDetailPresenter;
            }
            set { _transDetailPresenter = value; }
        }

        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    _setTransSortPresenter.ToolCode = ToolCode;
                }
                return _setTransSortPresenter;
            }
            set { _setTransSortPresenter = value; }
        }
       
        /// <summary>
        /// 启动操作
        /// </summary>
        public void Start()
        {
            string fileName = string.Empty;
            string excelName=string.Empty;
            // sysEnum stays 0 and excelName stays empty for any SysId other than the three handled
            // cases, so the file name then starts directly with the timestamp.
            SysEnum sysEnum=0;
            OperationData operationData = _operationService.GetLastStep();
            if (operationData != null)
            {
                SysId = operationData != null ? operationData.SysId : 0;

                switch (SysId)
                {
                    case (int)SysEnum.Taobao4:
                        sysEnum = SysEnum.Taobao4;
                        excelName = "淘宝助理4";
                        break;
                    case (int)SysEnum.PaiPai:
                        sysEnum = SysEnum.PaiPai;
                        excelName = "拍拍";
                        break;
                    case (int)SysEnum.Ali:
                        sysEnum = SysEnum.Ali;
                        excelName = "阿里巴巴";
                        break;

                }
                //传了视图层来不及插入数据库，下面的方法获取不到文件路径，所以传参
                string filePath = ToolServer.ConfigData.GetUserConfig("AppConfig", "ExportPath", "DefaultPath", "");

                // An empty user setting falls back to the service's default export path for the
                // system.
                if (string.IsNullOrEmpty(filePath))
                {
                    filePath = _exportPackageService.GetDefaultExportPath(sysEnum);
                }

                // The trailing separator makes the concatenation below produce a valid file path.
                if (!filePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    filePath = filePath + System.IO.Path.DirectorySeparatorChar;
                }
                // The stamp has minute resolution, so two exports in the same minute get the same
                // name. Folder "D:\exp\" with SysId PaiPai gives "D:\exp\拍拍", then 12 digits, then
                // ".csv".
                var t = DateTime.Now.ToString("yyyyMMddHHmm");
                fileName = filePath + excelName + t + ".csv";

                // The ThisIsWaterPic setting, read per ToolCode, becomes the isTaobao5 flag handed
                // to the view.
                bool isTaobao5 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ThisIsWaterPic", ToolCode, ""));
            
                //读取是否淘宝生成手机描述，以此决策Toolbar中的按钮是否可见
                bool isCreateMobileDesc = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsCreateMobileDesc", ToolCode, ""));
                // The view gets the step's Action together with the folder, the full file name and
                // both config flags.
                _exportPackageView.ShowView(operationData.Action, filePath, fileName, isTaobao5, isCreateMobileDesc);

                // The step is recorded again, now marked as ExportPackage.
                operationData.Option = (int)SysOption.ExportPackage;
                _operationService.AddStep(operationData);
            }
        }
        public bool CheckPath(string path, out string message)
        {
            // Path validation and its message both come from the service.
            return _exportPackageService.CheckPath(path, out message);
        }
        
       
        public void OnExport(string filePath, string photoPath,bool isTaobao5,int picOpeType)
        {
            // Needs an existing step: a null result throws on the next line, since nothing checks
            // for it.
            OperationData operationData = _operationService.GetLastStep();

            operationData.FilePath = filePath;
            operationData.PhotoPath = photoPath;
            // The paths are saved through AddStep before the progress presenter is created and
            // started.
            _operationService.AddStep(operationData);
            IExportProgressPresenter presenter = ObjectGetter.GetPresenter<IExportProgressPresenter>();
            presenter.ToolCode = ToolCode;
            // A new progress presenter is fetched on each export and given this ToolCode before
            // Start.
            presenter.Start(isTaobao5,picOpeType);
        }

        /// <summary>
        /// 重启。
        /// </summary>
        public void OnReStart()
        {
            var toolOperate = ToolInfo.GetToolOperate(ToolCode);

            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        public void OnStop()
        {
            
            // Stopping is left entirely to the export service.
            _exportPackageService.Stop();
        }

        public void OnPictureMove(int picOpeType)
        {
            Dictionary<int, Sp_item> itemDic = new Dictionary<int, Sp_item>();
            IList<Sp_item> itemList = _spItemService.GetList();
            if (itemList != null) 
            {
                foreach (Sp_item item in itemList) 
                {
                    // Items with Id 0 are left out, and a repeated Id keeps the item read last.
                    if (item.Id != 0)
                    {
                        itemDic[item.Id] = item;
                    }
                }
            }

            List<int> itemidList = new List<int>();
            IList<Sp_transferRecord> recordList = _spItemService.GettransferedList();
            if (recordList!=null)
            {
                foreach (Sp_transferRecord record in recordList)
                {
                    // Only records whose Targetitemid matches a local item are kept; a target
                    // named by several records appears that many times.
                    if (itemDic.ContainsKey(record.Targetitemid))
                    {
                        itemidList.Add(record.Targetitemid);
                    }
                }
            }

            // Option 2 maps to MobileDescToMainPic and 3 to MainPicToMobileDesc; any other value
            // moves nothing.
            if (picOpeType == 2)
            {
                picOpeType = (int)PicMoveViewEntity.PicSpaceTypeEnum.MobileDescToMainPic;
                PicMovePresenter.MoveItemsPics(itemidList, picOpeType);
            }
            else if (picOpeType == 3)
            {
                picOpeType = (int)PicMoveViewEntity.PicSpaceTypeEnum.MainPicToMobileDesc;
                PicMovePresenter.MoveItemsPics(itemidList, picOpeType);
            }
        }

        /// <summary>
        /// 获取需要执行图片移动的数量
        /// </summary>
        /// <returns></returns>
        public int OnGetItemsPics(int picOpeType)
        {
            // Builds the same id list as OnPictureMove; the two filters must match for this count
            // to agree with the later move.
            Dictionary<int, Sp_item> itemDic = new Dictionary<int, Sp_item>();
            IList<Sp_item> itemList = _spItemService.GetList();
            if (itemList != null)
            {
                foreach (Sp_item item in itemList)
                {
                    if (item.Id != 0)
                    {
                        itemDic[item.Id] = item;
                    }
                }
            }

            List<int> itemidList = new List<int>();
            IList<Sp_transferRecord> recordList = _spItemService.GettransferedList();
            if (recordList != null)
            {
                foreach (Sp_transferRecord record in recordList)
                {
                    if (itemDic.ContainsKey(record.Targetitemid))
                    {
                        itemidList.Add(record.Targetitemid);
                    }
                }
            }

            if (picOpeType == 2)
            {
                PicMoveViewEntity.PicSpaceTypeEnum itemsPics = PicMoveViewEntity.PicSpaceTypeEnum.MobileDescToMainPic;
                return PicMovePresenter.GetItemsPics(itemidList, itemsPics);
            }
            else if (picOpeType == 3)
            {
                PicMoveViewEntity.PicSpaceTypeEnum itemsPics = PicMoveViewEntity.PicSpaceTypeEnum.MainPicToMobileDesc;
                return PicMovePresenter.GetItemsPics(itemidList, itemsPics);
            }

            // Any option other than 2 or 3 yields a count of zero.
            return 0;
        }

        #region IExportPackagePresenter 成员

        /// <summary>
        /// 上一步按钮点击事件。
        /// </summary>
        public void OnBeforeStep()
        {
            OperationData operationData = _operationService.GetLastStep();
            // Without a last step the back button does nothing.
            if (operationData != null)
            {
                this.TransDetailPresenter.Start();
            }
        }


        #endregion
    }
}
