/*
 * Shows the check results for items about to be uploaded and links this step to its neighbours:
 * item editing, duplicate-listing checks, the previous detail-result step and the following
 * upload-result step. Apart from the view and the operate service, the collaborators are fetched
 * from ObjectGetter the first time their property is read and then cached. When item editing
 * finishes, the grid is refreshed from the detail-result service. Moving forward records an edit
 * step and then hands the check results to the upload-result presenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class MGJCheckItemResultPresenter : IMGJCheckItemResultPresenter
    {
        private IMGJCheckItemResultView _mgjCheckItemResultView;
        private IOperateService _operateService;
        private IItemCheckPresenter _itemCheckPresenter;
        private IItemMogujiePresenter _itemMogujiePresenter;
        private IMogujieTransDetailResultService _mogujieTransDetailResultService;
        private IMogujieTransDetailResultPresenter _mogujieTransDetailResultPresenter;
        private IMGJUploadResultPresenter _mgjUploadResultPresenter;

        public MGJCheckItemResultPresenter(IMGJCheckItemResultView mgjCheckItemResultView,IOperateService operateService)
        {
            _mgjCheckItemResultView = mgjCheckItemResultView;
            _mgjCheckItemResultView.MGJCheckItemResultPresenter = this;
            _operateService = operateService;
            // The tool code is set on the operate service at construction, before GetLastStep and
            // AddStep are called in NextStep.
            _operateService.ToolCode = CommonData.ToolCode;
        }

        public IItemCheckPresenter ItemCheckPresenter
        {
            get {
                if (_itemCheckPresenter == null)
                {
                    _itemCheckPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                }
                return _itemCheckPresenter; 
            }
        }

        public IItemMogujiePresenter ItemMogujiePresenter
        {
            get
            {
                if (_itemMogujiePresenter == null)
                {
                    _itemMogujiePresenter = ObjectGetter.GetPresenter<IItemMogujiePresenter>();
                    // The edit-complete handler is attached only when the presenter is first
                    // fetched, so reading the property again never subscribes twice.
                    _itemMogujiePresenter.ItemEditComplete += new ItemEditCompleteEventHandle(_itemMogujiePresenter_ItemEditComplete);
                }
                return _itemMogujiePresenter;
            }
        }

        public IMogujieTransDetailResultService MogujieTransDetailResultService
        {
            get
            {
                if (_mogujieTransDetailResultService == null)
                {
                    _mogujieTransDetailResultService = ObjectGetter.GetService<IMogujieTransDetailResultService>();
                }
                return _mogujieTransDetailResultService; 
            }
        }

        public IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter
        {
            get {
                if (_mogujieTransDetailResultPresenter == null)
                {
                    _mogujieTransDetailResultPresenter = ObjectGetter.GetPresenter<IMogujieTransDetailResultPresenter>();
                }
                return _mogujieTransDetailResultPresenter; 
            }
            // A presenter assigned here is used as is. The getter only falls back to ObjectGetter
            // while the field is null.
            set {
                _mogujieTransDetailResultPresenter = value; 
            }
        }

        public IMGJUploadResultPresenter MGJUploadResultPresenter
        {
            get
            {
                if (_mgjUploadResultPresenter == null)
                {
                    _mgjUploadResultPresenter = ObjectGetter.GetPresenter<IMGJUploadResultPresenter>();
                }
                return _mgjUploadResultPresenter;
            }
        }

        public void Start(IList<MGJCheckItemResultViewEntity> mgjCheckItemResultList)
        {
            _mgjCheckItemResultView.BindGridView(mgjCheckItemResultList,true);
            _mgjCheckItemResultView.ShowView();
        }

        public void OnModifyItem(IList<int> itemIdList, int itemId, int shopId)
        {
            ItemMogujiePresenter.Start(itemIdList, itemId, shopId);
        }

        /// <summary>
        /// 执行下一步
        /// </summary>
        public void NextStep(Dictionary<int, Dictionary<int, string>> sourceItemIdAndShopItemIdCheckItemResult)
        {
            // With a previous step record, its Option is changed to ITEM_EDIT and passed back to
            // AddStep. With none, no step is recorded, but the upload still goes ahead.
            OperationData od = _operateService.GetLastStep();

            if (od != null)
            {
                od.Option = Step.ITEM_EDIT;
                _operateService.AddStep(od);
            }
            // Task details are inserted before Start, so the upload-result step starts with the
            // results from this step already stored.
            MGJUploadResultPresenter.InsertUploadTaskDetail(sourceItemIdAndShopItemIdCheckItemResult);
            MGJUploadResultPresenter.Start();
        }


        /// <summary>
        /// 执行上一步
        /// </summary>
        public void OnBeforeStep()
        {
            MogujieTransDetailResultPresenter.Start();
        }

        private void _itemMogujiePresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            // The grid is refreshed from the service's full item list rather than only the edited
            // ids. A null or empty list leaves the grid as it was.
            IList<Sp_item> spItemList = this.MogujieTransDetailResultService.GetSpItemList();
            if (spItemList != null && spItemList.Count > 0)
            {
                this._mgjCheckItemResultView.RefreshCheckItemResult(spItemList);
            }
        }

        /// <summary>
        /// 获取蘑菇街产品总数
        /// </summary>
        /// <returns></returns>
        public int GetSpItemCount()
        {
            // A null or empty list gives 0, so callers always get a count.
            int result = 0;
            IList<Sp_item> spItemList = ItemMogujiePresenter.GetSpItemList();
            if (spItemList != null && spItemList.Count>0)
            {
                result = spItemList.Count;
            }
            return result;
        }

        /// <summary>
        /// 蘑菇街启动检测重复铺货
        /// </summary>
        public void StartItemCheck()
        {
            IList<int> sourceItemIdList = null;

            IList<Sp_item> spItemList = MogujieTransDetailResultService.GetSpItemList();
            // With no items, the method returns early and the check view is never loaded.
            if (spItemList == null || spItemList.Count <= 0)
            {
                return;
            }

            try
            {
                if (sourceItemIdList == null)
                {
                    sourceItemIdList = new List<int>();
                    // The ids are collected in the order of the service's item list.
                    foreach (Sp_item spItem in spItemList)
                    {
                        sourceItemIdList.Add(spItem.Id);
                    }

                }
                // The check presenter's control is placed inside this view before the check
                // starts.
                UserControl ucItemCheck = ItemCheckPresenter.DisplayView;
                _mgjCheckItemResultView.LoadItemCheckView(ucItemCheck);
                ItemCheckPresenter.StartCheckItemByIdList(sourceItemIdList);
            }
            catch (Exception ex)
            {
                // Any exception from loading the view or starting the check is only written to the
                // log. The user gets no message from here.
                Log.WriteLog("蘑菇街检测重复铺货异常！" + ex);
            }
        }
    }
}
