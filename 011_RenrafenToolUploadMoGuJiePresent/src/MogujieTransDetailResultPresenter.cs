/*
 * Drives the step that lists items prepared for Mogujie so the user can review, edit or delete
 * them before moving on. Start records the step in the operation history, loads the items, runs
 * the shared integrity check and hands row entities to the view. NextStep chooses between an
 * item-check step and a direct upload step from a user setting. OnBeforeStep goes back to category
 * sorting. Collaborating presenters are resolved lazily on first use. When the item editor reports
 * a finished edit, the list is rebuilt and the view is refreshed.
 */
using System;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;

using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 结果编辑处理
    /// </summary>
    public class MogujieTransDetailResultPresenter : IMogujieTransDetailResultPresenter
    {
        private IMogujieTransDetailResultService _mogujieTransDetailResultService;
        private IMogujieTransDetailResultView _mogujieTransDetailResultView;
        private IItemMogujieService _itemMogujieService;
        private IOperateService _operateService;
        public ISpTransferRecordService _spTransferRecordService;
        private ICommonCheckService _commonCheckService;

        private ISetTransSortPresenter _setTransSortPresenter;
        private IItemMogujiePresenter _itemMogujiePresenter;
        private IMGJCheckItemResultPresenter _mgjCheckItemResultPresenter;//宝贝验证
        private IMGJUploadResultPresenter _mgjUploadResultPresenter;

        private int _sysId = 0;

        public MogujieTransDetailResultPresenter(IMogujieTransDetailResultService mogujieTransDetailResultService, 
                                                IMogujieTransDetailResultView mogujieTransDetailResultView,
                                                IItemMogujieService itemMogujieService, 
                                                IOperateService operateService,
                                                ISpTransferRecordService spTransferRecordService, 
                                                ICommonCheckService commonCheckService)
        {
            this._mogujieTransDetailResultService = mogujieTransDetailResultService;
            this._mogujieTransDetailResultView = mogujieTransDetailResultView;
            // Gives the view a back-reference so its edit, delete, search and navigation actions
            // can call into this presenter.
            this._mogujieTransDetailResultView.MogujieTransDetailResultPresenter = this;

            this._itemMogujieService = itemMogujieService;
            this._operateService = operateService;
            // Both services are given the tool code before any call, so the steps and transfer
            // records they read or write belong to this tool.
            this._operateService.ToolCode = CommonData.ToolCode;
            this._spTransferRecordService = spTransferRecordService;
            this._spTransferRecordService.ToolCode = CommonData.ToolCode;

            this._commonCheckService = commonCheckService;
        }

        #region Properites
        /// <summary>
        /// Each lazy property below creates its presenter through ObjectGetter on first read and
        /// reuses it after that; a value assigned through a setter replaces it.
        /// </summary>
        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (this._setTransSortPresenter == null)
                {
                    this._setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                }
                return _setTransSortPresenter;
            }
            set { _setTransSortPresenter = value; }
        }

        public IItemMogujiePresenter ItemMogujiePresenter
        {
            get
            {
                if (this._itemMogujiePresenter == null)
                {
                    this._itemMogujiePresenter = ObjectGetter.GetPresenter<IItemMogujiePresenter>();
                    // The handler is attached only here, when the presenter is created, so it is
                    // subscribed once. A presenter assigned through the setter is not subscribed
                    // by this code.
                    this._itemMogujiePresenter.ItemEditComplete += new ItemEditCompleteEventHandle(_itemMogujiePresenter_ItemEditComplete);
                }
                return _itemMogujiePresenter;
            }
            set { _itemMogujiePresenter = value; }
        }

        public IMGJCheckItemResultPresenter MGJCheckItemResultPresenter
        {
            get
            {
                if (this._mgjCheckItemResultPresenter == null)
                {
                    this._mgjCheckItemResultPresenter = ObjectGetter.GetPresenter<IMGJCheckItemResultPresenter>();
                }
                return _mgjCheckItemResultPresenter;
            }
        }

        public IMGJUploadResultPresenter MGJUploadResultPresenter
        {
            get
            {
                if (this._mgjUploadResultPresenter == null)
                {
                    this._mgjUploadResultPresenter = ObjectGetter.GetPresenter<IMGJUploadResultPresenter>();
                }
                return _mgjUploadResultPresenter;
            }
        }

        public int SysId
        {
            get
            {
                // Zero means "not loaded yet": it takes Targetsysid from the first transferred
                // record. If the list is null or empty the value stays 0 and the query runs again
                // on the next read.
                if (this._sysId == 0)
                {
                    IList<Sp_transferRecord> list = this._spTransferRecordService.GettransferedList();
                    if (list != null && list.Count > 0)
                    {
                        this._sysId = list[0].Targetsysid;
                    }
                }

                return _sysId;
            }
            set { _sysId = value; }
        }

        #endregion

        public void Start()
        {
            // The latest step is reused with its Option changed to this screen and added again; if
            // there is no previous step, nothing is recorded.
            OperationData od = this._operateService.GetLastStep();
            if (od != null)
            {
                od.Option = OperateCode.GotoMGJTransDetailResult;
                this._operateService.AddStep(od);
            }

            IList<Sp_item> spItemList = this._itemMogujieService.GetSpItemList();//从数据库里读取数据
            
            // Runs before the rows are built, on the same list that is shown.
            CheckIntegrity(spItemList);//验证数据完备性

            IList<MogujieTransDetailItemViewEntity> viewEntityList = GetViewEntityList(spItemList);
            // With no items the view is not shown at all, because GetViewEntityList returns null
            // for an empty list.
            if (viewEntityList != null && viewEntityList.Count > 0)
            {
                this._mogujieTransDetailResultView.ShowView(viewEntityList);
            }
        }

        /// <summary>
        /// Maps each Sp_item to one display row with fixed edit/delete captions; returns null, not
        /// an empty list, when the input is null or empty.
        /// </summary>
        private IList<MogujieTransDetailItemViewEntity> GetViewEntityList(IList<Sp_item> spItemList)
        {
            IList<MogujieTransDetailItemViewEntity> viewEntityList = null;
            if (spItemList != null && spItemList.Count > 0)
            {
                viewEntityList = new List<MogujieTransDetailItemViewEntity>();
                MogujieTransDetailItemViewEntity viewEntity = null;
                for (int i = 0; i < spItemList.Count; i++)
                {
                    viewEntity = new MogujieTransDetailItemViewEntity();
                    viewEntity.ItemId = spItemList[i].Id;
                    viewEntity.ItemName = spItemList[i].Name;
                    viewEntity.ModifyName = "编辑";
                    viewEntity.DeleteName = "删除";

                    viewEntity.Code = spItemList[i].Code;
                    // Count and price are turned into strings for display through
                    // DataConvert.ToString.
                    viewEntity.Num = DataConvert.ToString(spItemList[i].Nums);
                    viewEntity.Photo = spItemList[i].Photo;
                    viewEntity.Price = DataConvert.ToString(spItemList[i].Price);
                    viewEntity.ShopId = spItemList[i].Shopid;
                    viewEntity.ShopSortNames = spItemList[i].Shopsortnames;
                    viewEntity.ShowUrl = spItemList[i].Showurl;
                    viewEntity.SysId = spItemList[i].Sysid;
                    viewEntity.Modifyinfo = spItemList[i].SellPoint;
                    // The row's Modifyinfo is filled from SellPoint. Integrity is set to true only
                    // when that text is null or empty, for example SellPoint "" gives true.
                    // Otherwise it keeps the entity's default.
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
            // Transfer info is cleared before the sorting step starts again, so that step begins
            // without it.
            this._itemMogujieService.ClearTransInfo();

            this.SetTransSortPresenter.Start();
        }

        public void NextStep()
        {
            try
            {
                // A missing setting reads as "", so only the exact value "CancelCheck" skips item
                // checking; any other value takes the check path.
                string isCheckItemName = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "IsCheckItemName", ""));
                if (isCheckItemName != "CancelCheck")
                {
                    OperationData od = this._operateService.GetLastStep();
                    if (od != null)
                    {
                        od.Option = OperateCode.GotoMGJCheckTransResult;
                        this._operateService.AddStep(od);
                    }

                    // Check path: the step is recorded as the check screen, then item checking
                    // starts.
                    this.MGJCheckItemResultPresenter.StartItemCheck();
                }
                else
                {
                    OperationData od = this._operateService.GetLastStep();
                    if (od != null)
                    {
                        od.Option = OperateCode.GotoMGJUploadTransResult;
                        this._operateService.AddStep(od);
                    }

                    // Upload path: upload task details are inserted before the upload presenter
                    // starts.
                    this.MGJUploadResultPresenter.InsertUploadTaskDetail();
                    this.MGJUploadResultPresenter.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("蘑菇街检测重复铺货出现异常!" + ex);
            }
        }

        public void OnModifyItem(IList<int> itemIdList, int itemId, int shopId)
        {
            // The first access creates the item presenter and subscribes to its ItemEditComplete,
            // which later reloads this list.
            this.ItemMogujiePresenter.Start(itemIdList, itemId, shopId);
        }

        public void OnDeleteItem(int id)
        {
            this._mogujieTransDetailResultService.OnDeleteItem(id);
        }

        /// <summary>
        /// Both search overloads pass straight to the result service; the integrity argument is
        /// forwarded as given.
        /// </summary>
        public IList<Sp_item> GetSpitem(string searchName, int integrity)
        {
            return this._mogujieTransDetailResultService.GetSpitem(searchName, integrity);
        }

        public IList<Sp_item> GetSpitem(string searchName)
        {
            return this._mogujieTransDetailResultService.GetSpitem(searchName);
        }

        public void OnRestart()
        {
            ToolOperate toolOperate = ToolInfo.GetToolOperate(CommonData.ToolCode);
            // Does nothing if no operation object is registered for this tool code.
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        #region 操作数据

        /// <summary>
        /// 返回操作项的传输记录
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            // These data methods go through the item service, not the result service used by the
            // search and delete methods.
            return this._itemMogujieService.GetSptransferRecord(itemId);
        }

        /// <summary>
        /// 更新指定的传输记录（当设置类目时需要执行更新操作）.
        /// </summary>
        /// <param name="trans"></param>
        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            this._itemMogujieService.UpdateSptransferRecord(trans);
        }

        /// <summary>
        /// 返回Id编号下的宝贝实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpitem(int itemId)
        {
            return this._itemMogujieService.GetSpItem(itemId);
        }

        /// <summary>
        /// 返回Id编号下的宝贝图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSppicturesList(int itemId)
        {
            return this._itemMogujieService.GetSppicturesList(itemId);
        }

        /// <summary>
        /// 返回Id编号下的Sku
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            return this._itemMogujieService.GetSpsellPropertyList(itemId);
        }
        #endregion

        #region InnerMethods

        /// <summary>
        /// 提交时进行完整性验证
        /// </summary>
        /// <param name="viewEntityList"></param>
        public void CheckIntegrity(IList<Sp_item> viewEntityList)
        {
            // Takes the raw Sp_item list despite the parameter name and passes it to the shared
            // check service.
            this._commonCheckService.CheckIntegrity(viewEntityList);
        }

        /// <summary>
        /// 宝贝编辑完成后重新加载编辑列表.
        /// </summary>
        /// <param name="modifyItemIdList"></param>
        void _itemMogujiePresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            // Reloads every item through the result service and rebuilds all rows. The id list of
            // edited items is not used in this rebuild.
            IList<Sp_item> spItemList = this._mogujieTransDetailResultService.GetSpItemList();
            IList<MogujieTransDetailItemViewEntity> viewEntityList = GetViewEntityList(spItemList);
            // Unlike Start, there is no empty check here, so the view receives null when no items
            // remain.
            this._mogujieTransDetailResultView.RefreshTransDetailResult(viewEntityList);
        }
        #endregion

    }
}
