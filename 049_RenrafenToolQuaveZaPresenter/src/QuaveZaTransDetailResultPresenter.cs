/*
 * Drives the step that lists transferred items for review. Start records the step with the operate
 * service, loads items from the detail-result service, maps them to view entities and shows them.
 * Editing goes to a lazily created item presenter, whose ItemEditComplete event reloads and
 * refreshes the list. NextStep checks item names for the configured shop and starts either the
 * upload presenter or the check-result presenter. OnBeforeStep clears transfer info and records,
 * then starts the sort presenter. The remaining methods pass calls through to the item, check and
 * detail-result services.
 */
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.QuaveZa.Common;
using System;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class QuaveZaTransDetailResultPresenter : IQuaveZaTransDetailResultPresenter
    {
        #region IQuaveZaTransDetailResultPresenter Members

        private IQuaveZaTransDetailResultService _quaveZaTransDetailResultService;
        private IQuaveZaTransDetailResultView _quaveZaTransDetailResultView;
        private IItemQuaveZaService _itemQuaveZaService;
        private ICommonCheckService _commonCheckService;
        private IOperateService _operateService;
        private ISpTransferRecordService _spTransferRecordService;
        /// <summary>
        /// These five presenters are not injected. Each stays null until its property first fetches
        /// it from ObjectGetter, and the property then caches it.
        /// </summary>
        private IQuaveZaUploadResultPresenter _quaveZaUploadResultPresenter;
        private IItemQuaveZaPresenter _itemQuaveZaPresenter;
        private IDataSetPresenter _dataSetPresenter;
        private ISetTransSortPresenter _setTransSortPresenter;
        private IQuaveZaCheckItemResultPresenter _quaveZaCheckItemResultPresenter;

        public QuaveZaTransDetailResultPresenter(IQuaveZaTransDetailResultService quaveZaTransDetailResultService,
            IQuaveZaTransDetailResultView quaveZaTransDetailResultView,
            IItemQuaveZaService itemQuaveZaService,
            ICommonCheckService commonCheckService,
            IOperateService operateService,
            ISpTransferRecordService spTransferRecordService)
        {
            this._quaveZaTransDetailResultService = quaveZaTransDetailResultService;
            this._quaveZaTransDetailResultView = quaveZaTransDetailResultView;
            // The view receives a reference back to this presenter.
            this._quaveZaTransDetailResultView.QuaveZaTransDetailResultPresenter = this;
            this._itemQuaveZaService = itemQuaveZaService;
            this._commonCheckService = commonCheckService;
            this._operateService = operateService;
            // Both services are given CommonData.ToolCode here, before any step method can call
            // them.
            this._operateService.ToolCode = CommonData.ToolCode;
            this._spTransferRecordService = spTransferRecordService;
            this._spTransferRecordService.ToolCode = CommonData.ToolCode;
        }

        public IQuaveZaUploadResultPresenter QuaveZaUploadResultPresenter
        {
            get
            {
                if (this._quaveZaUploadResultPresenter == null)
                {
                    this._quaveZaUploadResultPresenter = ObjectGetter.GetPresenter<IQuaveZaUploadResultPresenter>();
                }
                return this._quaveZaUploadResultPresenter;
            }
        }

        public IItemQuaveZaPresenter ItemQuaveZaPresenter
        {
            get
            {
                if (this._itemQuaveZaPresenter == null)
                {
                    this._itemQuaveZaPresenter = ObjectGetter.GetPresenter<IItemQuaveZaPresenter>();
                    // The handler is attached only inside the null branch, so it is subscribed
                    // once, when the item presenter is first fetched. Every later edit completion
                    // then triggers a full reload of this list.
                    this._itemQuaveZaPresenter.ItemEditComplete += new ItemEditCompleteEventHandle(_itemQuaveZaPresenter_ItemEditComplete);
                }
                return this._itemQuaveZaPresenter;
            }
        }

        public IDataSetPresenter DataSetPresenter
        {
            get
            {
                if (this._dataSetPresenter == null)
                {
                    this._dataSetPresenter = ObjectGetter.GetPresenter<IDataSetPresenter>();
                }
                return this._dataSetPresenter;
            }
        }

        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (this._setTransSortPresenter == null)
                {
                    this._setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                }
                return this._setTransSortPresenter;
            }
        }

        public IQuaveZaCheckItemResultPresenter QuaveZaCheckItemResultPresenter
        {
            get
            {
                if (this._quaveZaCheckItemResultPresenter == null)
                {
                    this._quaveZaCheckItemResultPresenter = ObjectGetter.GetPresenter<IQuaveZaCheckItemResultPresenter>();
                }
                return this._quaveZaCheckItemResultPresenter;
            }
        }

        public void Start()
        {
            // The last recorded step, if there is one, is re-added with Option set to 17. With no
            // prior step, nothing is recorded.
            OperationData operationData = this._operateService.GetLastStep();
            if (operationData != null)
            {
                operationData.Option = 17;
                this._operateService.AddStep(operationData);
            }
            IList<Sp_item> spItemList = this._quaveZaTransDetailResultService.GetSpItemList();
            IList<QuaveZaTransDetailItemViewEntity> viewEntityList = this.GetViewEntityList(spItemList);
            // The view is shown only when at least one item maps; with no items, ShowView is not
            // called at all.
            if (viewEntityList != null && viewEntityList.Count > 0)
            {
                this._quaveZaTransDetailResultView.ShowView(viewEntityList);
            }
        }

        private IList<QuaveZaTransDetailItemViewEntity> GetViewEntityList(IList<Sp_item> spItemList)
        {
            // A null or empty input returns null rather than an empty list, which is why Start
            // checks for null.
            IList<QuaveZaTransDetailItemViewEntity> viewEntityList = null;
            if (spItemList != null && spItemList.Count > 0)
            {
                viewEntityList = new List<QuaveZaTransDetailItemViewEntity>();
                QuaveZaTransDetailItemViewEntity viewEntity = null;
                for (int i = 0; i < spItemList.Count; i++)
                {
                    viewEntity = new QuaveZaTransDetailItemViewEntity();
                    viewEntity.ItemId = spItemList[i].Id;
                    viewEntity.ItemName = spItemList[i].Name;
                    // The edit and delete labels are fixed text set on every row.
                    viewEntity.ModifyName = "编辑";
                    viewEntity.DeleteName = "删除";
                    viewEntity.Code = spItemList[i].Code;
                    viewEntity.Num = DataConvert.ToString(spItemList[i].Nums);
                    viewEntity.Photo = spItemList[i].Photo;
                    viewEntity.Price = DataConvert.ToString(spItemList[i].Price);
                    viewEntity.ShopId = spItemList[i].Shopid;
                    viewEntity.ShopSortNames = spItemList[i].Shopsortnames;
                    viewEntity.ShowUrl = spItemList[i].Showurl;
                    viewEntity.SysId = spItemList[i].Sysid;
                    // SellPoint is carried as Modifyinfo, and Integrity is set true only when it
                    // is null or empty. For example, SellPoint "" sets Integrity true, while any
                    // non-empty text leaves Integrity unset here.
                    viewEntity.Modifyinfo = spItemList[i].SellPoint;
                    if (string.IsNullOrEmpty(viewEntity.Modifyinfo))
                    {
                        viewEntity.Integrity = true;
                    }
                    viewEntityList.Add(viewEntity);
                }
            }
            return viewEntityList;
        }

        public void OnBeforeStep()
        {
            // The steps run in this order: transfer info is cleared, records are removed by target
            // item id, target ids are updated, and then the sort step starts.
            this._itemQuaveZaService.ClearTransInfo();
            this._spTransferRecordService.DeleteItemByTargetItemId();
            this._spTransferRecordService.UpdateTargetItemId();
            this.SetTransSortPresenter.Start();
        }

        public void NextStep()
        {
            // The shop id comes from the user config entry AppConfig/YZataHandSet/GetShopId, with
            // an empty string as the default, converted by DataConvert.ToInt.
            int shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "YZataHandSet", "GetShopId", ""));
            IList<QuaveZaCheckItemResultViewEntity> viewEntityList = this._quaveZaTransDetailResultService.OnCheckItemName(shopId);
            // If the name check returns nothing, the upload task detail is inserted before the
            // upload presenter starts. Any result instead opens the check-result presenter with
            // that list.
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                this.QuaveZaUploadResultPresenter.InsertUploadTaskDetail();
                this.QuaveZaUploadResultPresenter.Start();
            }
            else
            {
                this.QuaveZaCheckItemResultPresenter.Start(viewEntityList);
            }
        }

        public void OnModifyItem(IList<int> itemIdList, int itemId, int shopId)
        {
            // This goes through the ItemQuaveZaPresenter property, so the edit-complete handler is
            // attached before the first edit starts.
            this.ItemQuaveZaPresenter.Start(itemIdList, itemId, shopId);
        }

        public void OnDeleteItem(int id)
        {
            // The item is deleted only through the service; the view is not refreshed here.
            this._quaveZaTransDetailResultService.OnDeleteItem(id);
        }

        /// <summary>
        /// The two overloads differ only in whether an integrity filter value is passed, and both
        /// go straight to the detail-result service.
        /// </summary>
        public IList<Sp_item> GetSpitem(string searchName, int integrity)
        {
            return this._quaveZaTransDetailResultService.GetSpitem(searchName,integrity);
        }

        public IList<Sp_item> GetSpitem(string searchName)
        {
            return this._quaveZaTransDetailResultService.GetSpitem(searchName);
        }

        public void OnRestart()
        {
            // The restart happens only when ToolInfo returns an operate object for this tool code;
            // otherwise the call does nothing.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(CommonData.ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            return this._itemQuaveZaService.GetSptransferRecord(itemId);
        }

        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            this._itemQuaveZaService.UpdateSptransferRecord(trans);
        }

        public IList<Sp_pictures> GetSppicturesList(int itemId)
        {
            return this._itemQuaveZaService.GetSppicturesList(itemId);
        }

        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            return this._itemQuaveZaService.GetSpsellPropertyList(itemId);
        }

        /// <summary>
        /// CheckIntegrity and NewCheckIntegrity call the same service method name, with a list of
        /// view entities or of Sp_item respectively.
        /// </summary>
        public void CheckIntegrity(IList<QuaveZaTransDetailItemViewEntity> viewEntityList)
        {
            this._commonCheckService.CheckIntegrity(viewEntityList);
        }
        public void NewCheckIntegrity(IList<Sp_item> viewEntityList)
        {
            this._commonCheckService.CheckIntegrity(viewEntityList);
        }

        public void ShowTransDetailResult()
        {
            
        }

        /// <summary>
        /// The list of modified ids is not used; the full item list is reloaded and remapped
        /// instead. Unlike Start, the refresh runs even when the mapping returns null.
        /// </summary>
        private void _itemQuaveZaPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            IList<Sp_item> spItemList = this._quaveZaTransDetailResultService.GetSpItemList();
            IList<QuaveZaTransDetailItemViewEntity> viewEntityList = this.GetViewEntityList(spItemList);
            this._quaveZaTransDetailResultView.RefreshTransDetailResult(viewEntityList);
        }
        
        #endregion

        /// <summary>
        /// Single-item reads and updates go to the item service, not the detail-result service.
        /// </summary>
        public Sp_item GetSpitem(int itemId)
        {
            return this._itemQuaveZaService.GetSpItem(itemId);
        }

        public void UpdateSpitem(Sp_item item)
        {
            this._itemQuaveZaService.UpdateSpItem(item);
        }
    }
}
