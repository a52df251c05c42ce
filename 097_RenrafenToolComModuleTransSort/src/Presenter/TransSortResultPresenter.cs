/*
 * Presenter for the conversion-result grid. It passes user actions to ITransSortResultService and
 * sends results back to ITransSortResultView. Sort assignment picks the sort through one of two
 * dialogs, chosen by the first item's system id, and then asks the service to store it. Display
 * methods either take ready rows or fetch them from the service first. Delete removes a row only
 * after the service confirms the deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    class TransSortResultPresenter : CommonBasePresenter, IPresenter.ITransSortResultPresenter
    {
        private IService.ITransSortResultService _transSortResultService;
        private IView.ITransSortResultView _transSortResultView;
        private IPresenter.ISetQQSortPresenter _setQQSortPresenter;
        /// <summary>
        /// Links the view back to this presenter and registers the service with the base presenter.
        /// </summary>
        public TransSortResultPresenter(IService.ITransSortResultService transSortResultService, IView.ITransSortResultView transSortResultView)
        {
            this._transSortResultView = transSortResultView;
            this._transSortResultView.Presenter = this;
            this._transSortResultService = transSortResultService;
            base.RegisterService(_transSortResultService);
        }
        
        #region [ITransSortResultPresenter 成员]

        public System.Windows.Forms.UserControl TransSortResultVeiw
        {
            get { return this._transSortResultView as System.Windows.Forms.UserControl; }
        }

        /// <summary>
        /// The presenter is created lazily, once, through ObjectGetter. ToolCode is copied only at
        /// creation, so a later ToolCode change does not reach a presenter that already exists.
        /// </summary>
        private IPresenter.ISetQQSortPresenter SetQQSortPresenter
        {
            get 
            {
                if (_setQQSortPresenter == null)
                {
                    _setQQSortPresenter = ObjectGetter.GetPresenter<IPresenter.ISetQQSortPresenter>();
                    _setQQSortPresenter.ToolCode = this.ToolCode;
                }

                return _setQQSortPresenter;
            }
            set { _setQQSortPresenter = value; }
        }

        /// <summary>
        /// The whole batch takes its system and shop ids from the first item. For example, ids [5,
        /// 7] where item 5 is in system 3 use SelectPrdSort(3) for both items. Null or empty input
        /// returns null, and so does a sort id of 0 or less from the picker; in those cases nothing
        /// is assigned.
        /// </summary>
        public Sys_sysSort OnBatchAssignSort(IList<int> itemIds)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return null;
            }

            int sysId = _transSortResultService.GetSysIdFromItem(itemIds[0]);

            int shopId = _transSortResultService.GetShopIdFromItem(itemIds[0]);

            int sortId = 0;
            // For system id 8 the sort comes from the shop-specific SetQQSortPresenter dialog and
            // is read back through SysSortId after ShowView.
            if (sysId == 8)
            {
                SetQQSortPresenter.ShowView(shopId);
                sortId = SetQQSortPresenter.SysSortId;
            }
            else
            {
                sortId = ToolBox.Tool.ToolServer.ProductData.SelectPrdSort(sysId);
            }

            Sys_sysSort tempAssignSysSort = null;
            if (sortId > 0)
            {
                tempAssignSysSort = new Sys_sysSort();
                tempAssignSysSort = _transSortResultService.AssignedItemsSort(itemIds, sortId);
            }

            return tempAssignSysSort;

        }

        /// <summary>
        /// Returns null without touching the service when itemId is 0 or sortId is not positive.
        /// Otherwise it assigns through the same batch call, using a one-item list.
        /// </summary>
        public Sys_sysSort OnAssignSort(int itemId, int sortId)
        {
            Sys_sysSort tempSysSort = null;
            if (itemId != 0)
            {
                IList<int> itemIds = new List<int>();
                itemIds.Add(itemId);
                if (sortId > 0)
                {
                    tempSysSort = new Sys_sysSort();
                    tempSysSort = this._transSortResultService.AssignedItemsSort(itemIds, sortId);
                }
            }

            return tempSysSort;
        }


        public void ShowTransSortResult(IList<AssignSortItemViewEntity> itemSorts)
        {
            this._transSortResultView.ShowTransSortResult(itemSorts);
        }


        public void ShowTransSortResult()
        {
            IList<AssignSortItemViewEntity> itemSorts = this._transSortResultService.GetItemSortTransResult();
            this._transSortResultView.ShowTransSortResult(itemSorts);
        }


        /// <summary>
        /// Uses the service's ByIsNoTransEnd query but the same view call as the overload above.
        /// </summary>
        public void ShowTransSortResultByIsNoTransEnd()
        {
            IList<AssignSortItemViewEntity> itemSorts = this._transSortResultService.GetItemSortTransResultByIsNoTransEnd();
            this._transSortResultView.ShowTransSortResult(itemSorts);
        }

        public void RefreshTransSortReulst(IList<AssignSortItemViewEntity> itemSorts)
        {
            this._transSortResultView.RefreshTransSortReulst(itemSorts);
        }



        /// <summary>
        /// The row stays in the grid when the service reports failure.
        /// </summary>
        public void OnDeleteItem(int itemId)
        {
            if (this._transSortResultService.DeleteItem(itemId))
            {
                this._transSortResultView.DeleteRow(itemId);
            }
        }

        /// <summary>
        /// Counts the rows in the view, not the records in the service.
        /// </summary>
        public int GetCount()
        {
            return this._transSortResultView.GetCount();
        }

        #endregion

        #region [ITransSortResultPresenter 成员]


        public void CheckTransSortResult()
        {
            this._transSortResultView.CheckTransSortResult();
           
        }

        #endregion
    }
}
