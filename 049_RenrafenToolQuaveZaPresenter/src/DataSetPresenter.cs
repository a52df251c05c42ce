/*
 * Drives the data-setup step of the transfer flow. Start marks the last saved operation as
 * StepEnum.输入规则 and shows the view. AddNewShop adds a shop, either from a system id or through the
 * plain add path. OnNext stamps the chosen target shop onto every transfer record, then hands off
 * to the sort-setup presenter, and OnBeforeStep returns to the downloaded-items presenter.
 * Neighbouring presenters are resolved lazily through ObjectGetter and cached in fields, so each
 * is fetched at most once per instance.
 */
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using ISetTransSortPresenter = Renrafen.Tool.QuaveZa.IPresenter.ISetTransSortPresenter;


namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class DataSetPresenter : IDataSetPresenter
    {

        #region Construct
        private IDataSetView _dataSetView;       
        private IShopData _shopData;
        private IOperateService _operateService;
        private ITransOtherToQuaveZaPresenter _transOtherToQuaveZaPresenter;
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        private ISetTransSortPresenter _setTransSortPresenter;
        public ICommonService _commonService;
        private IItemQuaveZaService _itemQuaveZaService;

        public DataSetPresenter(IDataSetView dataSetView, IShopData shopData, IOperateService operateService, ICommonService commonService, IItemQuaveZaService itemQuaveZaService)
        {
            _dataSetView = dataSetView;
            // Gives the view a back-reference to this presenter, and sets CommonData.ToolCode on
            // both services before any of their methods are called from here.
            _dataSetView.DataSetPresenter = this;
            _shopData = shopData;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode;
            _itemQuaveZaService = itemQuaveZaService;
        }

        public IChooseShopPresenter Presenter { get; set; }
        public ITransOtherToQuaveZaPresenter TransOtherToQuaveZaPresenter
        {
            get
            {
                // Resolved on first read and cached, so later reads reuse the same presenter.
                if (_transOtherToQuaveZaPresenter == null)
                {
                    _transOtherToQuaveZaPresenter = ObjectGetter.GetPresenter<ITransOtherToQuaveZaPresenter>();
                }
                return _transOtherToQuaveZaPresenter;
            }
        }
        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            get
            {
                if (_showDownloadItemsPresenter == null)
                {
                    _showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }
                return _showDownloadItemsPresenter;
            }
        }

        public ISetTransSortPresenter SetTransSortPresenter
        {
            get {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                }
                return _setTransSortPresenter; }
        }
        #endregion
        #region IDataSetPresenter 成员
      
        public void Start()
        {
           // If a previous step exists, its Option is overwritten with 输入规则 and saved again;
           // OperatePresenter maps that value back to this Start when continuing. With no previous
           // step nothing is recorded, but the view still opens.
           OperationData operationData =_operateService.GetLastStep();
           if (operationData!= null)
           {
               operationData.Option = (int)StepEnum.输入规则;
               _operateService.AddStep(operationData);
           }
            
           _dataSetView.ShowView();
        }

        /// <summary>
        /// A positive sysId adds that single system shop through AddNewShopBySys, e.g. 5 becomes
        /// the array {5}. Zero or a negative id falls back to AddNewShop. The result is whatever
        /// the shop data call returns.
        /// </summary>
        public bool AddNewShop(int sysId)
        {
            bool result = false;
            if (sysId > 0)
            {
                result = _shopData.AddNewShopBySys(new int[] { sysId });
            }
            else
            {
                result = _shopData.AddNewShop();
            }
            return result;
        }

        #endregion

        #region 方法
        /// <summary>
        /// First creates a transfer record for Pattern.有赞, passing 0 as the second argument. Then
        /// each record from GetSptransferRecordList gets Targetshopid set to shopId and is written
        /// back one at a time. Only after that loop does the sort-setup step start, so it sees the
        /// updated target shop.
        /// </summary>
        public void OnNext(int shopId)
        {
            bool isAdd=false;
            List<int> optionList = null;
            _commonService.AddTransferRecord((int)Pattern.有赞, 0, out isAdd, out optionList);
            IList<Sp_transferRecord> transferRecordList = _itemQuaveZaService.GetSptransferRecordList();
            foreach (Sp_transferRecord transferRecord in transferRecordList)
            {
                transferRecord.Targetshopid = shopId;                
                _itemQuaveZaService.UpdateSptransferRecord(transferRecord);
            }
            SetTransSortPresenter.Start();
        }

        /// <summary>
        /// Steps back to the downloaded-items view, passing an empty string to its Start.
        /// </summary>
        public void OnBeforeStep()
        {
            ShowDownloadItemsPresenter.Start("");
        }
        #endregion
    }
}
