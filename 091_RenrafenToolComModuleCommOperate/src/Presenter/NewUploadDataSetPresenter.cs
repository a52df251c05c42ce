/*
 * Drives the upload data settings step. It stores the shop, operate, item and common services and
 * registers three of them. Start and OnNext each rewrite the last recorded step's Option before
 * moving on. OnNext then runs the upload result presenter in a fixed order. OnBeforeStep goes back
 * either to the transfer detail presenter or to the tool's own previous step, depending on
 * ToolCode. The settings data methods all forward to a DataSetService that is created on first
 * use. The transfer detail and upload result presenters are also created lazily, and each copies
 * this presenter's ToolCode when it is created.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 上传资料设置
    /// </summary>
    public class NewUploadDataSetPresenter : CommonBasePresenter, INewUploadDataSetPresenter
    {
        private INewUploadDataSetView _dataSetView;
        private IShopData _shopData;
        private IOperateService _operateService;
        public ISpItemService _spItemService;
        public ICommonService _commonService;
        private ITransDetailPresenter _transDetailPresenter;
        private INewUploadResultPresenter _uploadResultPresenter;//上传结果
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataSetView"></param>
        /// <param name="shopData"></param>
        /// <param name="operateService"></param>
        /// <param name="spItemService"></param>
        /// <param name="commonService"></param>
        public NewUploadDataSetPresenter(INewUploadDataSetView dataSetView,
            IShopData shopData, IOperateService operateService, ISpItemService spItemService, ICommonService commonService)
        {
            _dataSetView = dataSetView;
            // The view keeps a reference back to this presenter so its events can reach the
            // methods below.
            _dataSetView.DataSetPresenter = this;
            _shopData = shopData;
            _operateService = operateService;
            _spItemService = spItemService;
            _commonService = commonService;
            RegisterService(_spItemService);
            RegisterService(_operateService);
            RegisterService(_commonService);
        }

        /// <summary>
        /// This property is only read and written from outside. Nothing in this class uses it.
        /// </summary>
        public IChooseShopPresenter Presenter { get; set; }

        public ITransDetailPresenter TransDetailPresenter
        {
            get
            {
                // The presenter is created on first read and takes the ToolCode current at that
                // moment. A later change to ToolCode is not copied to it.
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = this.ToolCode;
                }
                return _transDetailPresenter;
            }
            // An instance assigned here skips the ToolCode copy in the getter and keeps whatever
            // ToolCode it already has.
            set { _transDetailPresenter = value; }
        }

        public INewUploadResultPresenter UploadResultPresenter
        {
            get
            {
                // This is created on first use in the same way, but there is no setter, so OnNext
                // always uses the instance from ObjectGetter.
                if (_uploadResultPresenter == null)
                {
                    _uploadResultPresenter = ObjectGetter.GetPresenter<INewUploadResultPresenter>();
                    _uploadResultPresenter.ToolCode = this.ToolCode;
                }
                return _uploadResultPresenter;
            }
        }

        IDataSetService _dataSetService;
        public IDataSetService DataSetService
        {
            get
            {
                // Every settings data method in the region below goes through this getter, so the
                // first such call creates the service and gives it the current ToolCode.
                if (_dataSetService == null)
                {
                    _dataSetService = ObjectGetter.GetService<IDataSetService>();
                    _dataSetService.ToolCode = this.ToolCode;
                }
                return _dataSetService;
            }
            set { _dataSetService = value; }
        }

        public void Start()
        {
            //保存步骤
            OperationData step = _operateService.GetLastStep();
            // The last step is changed to the data set view option and passed back to AddStep. If
            // there is no earlier step, nothing is recorded, but the view is still shown.
            if (step != null)
            {
                step.Option = ToolDataOption.UploadNewCommodityDataSetView;
                _operateService.AddStep(step);
            }
            _dataSetView.ShowView();
        }

        public bool AddNewShop(int sysId)
        {
            bool isSuccess = false;
            // A positive sysId adds a shop for that one system, wrapped in a one-element array.
            // Zero or below falls back to the parameterless AddNewShop. Either way the shop data's
            // result is returned unchanged.
            if (sysId > 0)
            {
                isSuccess = _shopData.AddNewShopBySys(new int[] { sysId });
            }
            else
            {
                isSuccess = _shopData.AddNewShop();
            }
            return isSuccess;
        }

        public void OnNext(int shopId)
        {
            //保存步骤
            OperationData step = _operateService.GetLastStep();
            // As in Start, the step is only rewritten, here to BeginUpload, when one exists.
            if (step != null)
            {
                step.Option = ToolDataOption.BeginUpload;
                _operateService.AddStep(step);
            }
           
            //新上传逻辑
            UploadResultPresenter.DeleteUpload();
            // The three calls run in this order: the earlier upload is deleted, new task details
            // are inserted, and Start runs last, once those rows are in place.
            UploadResultPresenter.InsertUploadTaskDetail();
            UploadResultPresenter.Start();
        }

        public void OnBeforeStep()
        {
            // ToolCode must be set before this call, because Contains is called on it. Any code
            // that contains one of the three markers, for example "XSNATCH01", goes to the
            // transfer detail view. The match is case-sensitive.
            if (ToolCode.Contains("SNATCH") 
                || ToolCode.Contains("SHOPCOPY")
                || ToolCode.Contains("GATHERFCC"))
            {
                TransDetailPresenter.Start();
            }
            else
            {
                ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
                // If ToolInfo has no entry for the code, the call does nothing.
                if (toolOperate != null)
                {
                    toolOperate.LastStep();
                }
            }
        }

        #region 开始上传前数据处理

        /// <summary>
        /// 获取省信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public DataTable GetProvinceDt(int sysId)
        {
            // A fixed 0 is always passed as the first argument, so only sysId changes between
            // calls.
            return DataSetService.GetProvinceDt(0, sysId);
        }
        /// <summary>
        /// 获取城市信息
        /// </summary>
        /// <param name="parentCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public DataTable GetCityDt(string parentCode, int sysId)
        {
            return DataSetService.GetCityDt(parentCode, sysId);
        }

        /// <summary>
        /// 获取sp_item记录列表
        /// </summary>
        /// <returns></returns>
        public IList<NewUploadSpItem> GetSpItemList()
        {
            return DataSetService.GetSpItemList();
        }

        /// <summary>
        /// 更新SpItem
        /// </summary>
        /// <param name="spItemList"></param>
        public void UpdateSpItemList(IList<NewUploadSpItem> spItemList)
        {
            DataSetService.UpdateSpItemList(spItemList);
        }

        /// <summary>
        /// 更新SpItem与SpSellPro
        /// </summary>
        /// <param name="spItemList"></param>
        /// <param name="spSellProList"></param>
        public void UpdateSpItemListAndSellProList(IList<NewUploadSpItem> spItemList
            , IList<Sp_sellProperty> spSellProList)
        {
            DataSetService.UpdateSpItemListAndSellProList(spItemList, spSellProList);
        }

        /// <summary>
        /// 获取模板设置
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shopShip> OnGetShipTpl(int shopId)
        {
            return DataSetService.OnGetShipTpl(shopId);
        }

        /// <summary>
        /// 获取店铺类目信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopSorts(int shopId)
        {
            return DataSetService.GetShopSorts(shopId);
        }

        /// <summary>
        /// 获取图片分类
        /// </summary>
        /// <returns></returns>
        public PicSpaceInfoViewEntity GetPicCategoryInfo(int shopId)
        {
            return DataSetService.GetPicCategoryInfo(shopId);
        }

        public void RefreshShopTmp(int shopId)
        {
            DataSetService.RefreshShopTmp(shopId);
        }

        public void RefreshShopShopSort(int shopId)
        {
            DataSetService.RefreshShopShopSort(shopId);
        }

        public void RefreshPicSpace(int shopId)
        {
            DataSetService.RefreshPicSpace(shopId);
        }

        /// <summary>  
        /// 通过itemId查类目Id
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSpSysSort(int itemId)
        {
            return DataSetService.GetSpSysSort(itemId);
        }

        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            return DataSetService.GetSellPropertyList(itemId);
        }

        public void UpdateSellPropertyList(IList<Sp_sellProperty> sellPropertyList)
        {
            DataSetService.UpdateSellPropertyList(sellPropertyList);
        }
        #endregion

        public void OnRestart()
        {
            //重新开始抓取，把数据表中的相关数据清空
            _spItemService.ClearAll();
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }
        /// <summary>
        /// 删除单个项目
        /// </summary>
        /// <param name="itemId"></param>
        public void DeleteItem(int itemId)
        {
            DataSetService.DeleteItem(itemId);
        }
    }
    
}
