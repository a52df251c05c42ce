/*
 * Runs the data-set step of a shop workflow and passes shop and category requests through to
 * services. The constructor links the view back to this presenter and tags the operate service
 * with the tool code. Start records the last step again with its option set to 13, then shows the
 * view. OnNext and OnBeforeStep hand control to the next and previous presenters, each looked up
 * on first use and cached. The shop and shop-sort methods forward directly to the shop data and
 * item services.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.Tool.Weidian.IService;

using Renrafen.Tool.Weidian.Common;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using VdianSdk.Domain.Category;

namespace Renrafen.Tool.Weidian.Presenter
{
    public class DataSetPresenter : IDataSetPresenter, IPresenterBase
    {
        private IDataSetView _dataSetView;
        private IShopData _shopData;
        private IOperateService _operateService;
        private IItemVDService _itemVDService;

        public DataSetPresenter(IDataSetView dataSetView, IShopData shopData, IOperateService operateService, IItemVDService itemVDService)
        {
            this._dataSetView = dataSetView;
            // Gives the view a back-reference so its user actions reach this presenter; it is set
            // before Start can show the view.
            this._dataSetView.DataSetPresenter = this;
            this._shopData = shopData;
            this._operateService = operateService;
            // Set in the constructor so the tool code is already in place when Start reads and
            // adds steps.
            this._operateService.ToolCode = CommonData.ToolCode;
            this._itemVDService = itemVDService;
        }

        public ComModule.CommOperate.IPresenter.IChooseShopPresenter Presenter { get; set; }

        private ITransOtherToWeidianPresenter _transOtherToWeidianPresenter;
        public ITransOtherToWeidianPresenter TransOtherToWeidianPresenter
        {
            get
            {
                // Looked up on first access and then cached, so repeated OnNext calls reuse one
                // presenter instance.
                if (this._transOtherToWeidianPresenter == null)
                {
                    this._transOtherToWeidianPresenter = ObjectGetter.GetPresenter<ITransOtherToWeidianPresenter>();
                }
                return _transOtherToWeidianPresenter;
            }
        }

        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            get
            {
                if (this._showDownloadItemsPresenter == null)
                {
                    // Same lazy lookup and caching as the transfer presenter, used by
                    // OnBeforeStep.
                    this._showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }
                return this._showDownloadItemsPresenter;
            }
        }
        public void Start()
        {
            OperationData opLast = this._operateService.GetLastStep();
            // With no previous step, nothing is recorded and the view is still shown.
            if (opLast != null)
            {
                // Changes the option on the existing last step and adds that same object back,
                // rather than building a new step.
                opLast.Option = 13;
                this._operateService.AddStep(opLast);
            }
            this._dataSetView.ShowView();
        }

        public bool AddNewShop(int sysId)
        {
            bool res = false;
            // A positive id adds a shop by system id in a one-element array, so sysId 5 calls
            // AddNewShopBySys with {5}. Zero or a negative id falls back to AddNewShop with no id.
            if (sysId > 0)
            {
                res = this._shopData.AddNewShopBySys(new int[] { sysId });
            }
            else
            {
                res = this._shopData.AddNewShop();
            }
            return res;
        }

        public void OnNext(int shopId)
        {
            this.TransOtherToWeidianPresenter.Start(shopId);
        }

        public void OnBeforeStep()
        {
            this.ShowDownloadItemsPresenter.Start("");
        }

        public IList<VCate> GetCategory(int shopId)
        {
            return this._itemVDService.GetCategory(shopId);
        }

        public void InsertShopSort(Sp_shopSort shopSort)
        {
            this._itemVDService.InsertShopSort(shopSort);
        }

        public void DeleteShopSort()
        {
            this._itemVDService.DeleteShopSort();
        }

        public IList<Sp_shopSort> GetShopSortList()
        {
            return this._itemVDService.GetShopSortList();
        }
    }
}
