/*
 * Drives the step where the user picks or adds the target shop for the transfer. Start records
 * TransSort as the resume point and shows the view. AddNewShop creates a shop, and OnNext
 * retargets every stored transfer record to the chosen shop before starting the sort presenter.
 * OnBeforeStep returns to the downloaded-items screen. Both neighbouring presenters are resolved
 * through ObjectGetter on first use and reused afterward.
 */
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class DataSetPresenter : IDataSetPresenter
    {
        private IDataSetView _dataSetView;
        private IShopData _shopData;
        private IOperateService _operateService;
        public ICommonService _commonService;
        private IItemMogujieService _itemMogujieService;

        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        private ISetTransSortPresenter _setTransSortPresenter;

        public DataSetPresenter(IDataSetView dataSetView,
            IShopData shopData,
            IOperateService operateService,
             ICommonService commonService,
            IItemMogujieService itemMogujieService)
        {
            _dataSetView = dataSetView;
            // Gives the view a back-reference to this presenter, so both sides are linked as soon
            // as the presenter exists.
            _dataSetView.DataSetPresenter = this;

            _shopData = shopData;
            _itemMogujieService = itemMogujieService;

            _operateService = operateService;
            // ToolCode is set on both services here, before Start or OnNext calls any of their
            // methods.
            _operateService.ToolCode = CommonData.ToolCode;

            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode; 
        }

        public Renrafen.Tool.ComModule.CommOperate.IPresenter.IChooseShopPresenter Presenter { get; set; }

        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            get
            {
                // Resolved on first access and cached, so later calls reuse the same instance.
                if (_showDownloadItemsPresenter == null)
                {
                    _showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }
                return _showDownloadItemsPresenter;
            }
        }

        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                }
                return _setTransSortPresenter;
            }
            set { _setTransSortPresenter = value; }
        }

        public void Start()
        {
            OperationData lastStepData = _operateService.GetLastStep();
            // Nothing is recorded when no step has been saved yet. Otherwise the latest step is
            // rewritten to TransSort, which OperatePresenter maps back to this presenter's Start
            // when resuming.
            if (lastStepData != null)
            {
                lastStepData.Option = (int)StepEnum.TransSort;
                _operateService.AddStep(lastStepData);
            }

            _dataSetView.ShowView();
        }

        public bool AddNewShop(int sysId)
        {
            bool isSetCateSuccess = false;
            // A positive sysId adds the shop for that one system, wrapped in a single-element
            // array. Zero or a negative value falls back to AddNewShop without a system.
            if (sysId > 0)
            { isSetCateSuccess = _shopData.AddNewShopBySys(new int[] { sysId }); }
            else
            { isSetCateSuccess = _shopData.AddNewShop(); }

            return isSetCateSuccess;
        }

        public void OnNext(int shopId)
        {
            bool isSuccess = false;
            System.Collections.Generic.List<int> ids = null;
            //添加选择记录
            _commonService.AddTransferRecord((int)ShopSysEnum.MoGujie, 0, out isSuccess, out ids);

            // Each transfer record returned here gets the chosen shop as its target and is saved
            // back one by one, all before the sort step is started.
            IList<Sp_transferRecord> spTransferRecordList = _itemMogujieService.GetSptransferRecordList();
            foreach (Sp_transferRecord spTransferRecord in spTransferRecordList)
            {
                spTransferRecord.Targetshopid = shopId;
                _itemMogujieService.UpdateSptransferRecord(spTransferRecord);
            }
            SetTransSortPresenter.Start();
        }

        public void OnBeforeStep()
        {
            // Goes back a step to the downloaded-items screen, passing an empty string.
            ShowDownloadItemsPresenter.Start("");
        }
    }
}
