/*
 * Routes batch edits of Sp_item lists to one of five views and saves the results through the item
 * service. The constructor stores each view and gives it a reference back to this presenter.
 * ShowBatchEditView then picks a view by a label string. The save methods push edited items or
 * sell properties to the service one record at a time, and integrity checks go to the common check
 * service.
 */
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class BatchEditPresenter : IBatchEditPresenter
    {
        #region IBatchEditPresenter 成员
        /// <summary>
        /// All five views are set only in the constructor and are used without further checks
        /// afterwards.
        /// </summary>
        private INameQuaveZaView _nameQuaveZaView;
        private INumsQuaveZaView _numsQuaveZaView;
        private IPriceQuaveZaView _priceQuaveZaView;
        private IShipQuaveZaView _shipQuaveZaView;
        private ILimitQuaveZaView _limitQuaveZaView;
        private IItemQuaveZaService _itemQuaveZaService;
        private ICommonCheckService _commonCheckService;

        public BatchEditPresenter(
            INameQuaveZaView nameQuaveZaView,
            IItemQuaveZaService itemQuaveZaService, INumsQuaveZaView numsQuaveZaView, IPriceQuaveZaView priceQuaveZaView, IShipQuaveZaView shipQuaveZaView, ILimitQuaveZaView limitQuaveZaView, ICommonCheckService commonCheckService)
        {
            this._nameQuaveZaView = nameQuaveZaView;
            // Each view receives this presenter through its BatchEditPresenter property right
            // after it is stored, so the view holds a reference back to the presenter.
            this._nameQuaveZaView.BatchEditPresenter = this;
            this._numsQuaveZaView = numsQuaveZaView;
            this._numsQuaveZaView.BatchEditPresenter = this;
            this._priceQuaveZaView = priceQuaveZaView;
            this._priceQuaveZaView.BatchEditPresenter = this;
            this._shipQuaveZaView = shipQuaveZaView;
            this._shipQuaveZaView.BatchEditPresenter = this;
            this._limitQuaveZaView = limitQuaveZaView;
            this._limitQuaveZaView.BatchEditPresenter = this;
            this._itemQuaveZaService = itemQuaveZaService;
            this._commonCheckService = commonCheckService;
        }

        /// <summary>
        /// 显示批量操作视图
        /// </summary>
        /// <param name="SpitemList"></param>
        /// <param name="batchEditName"></param>
        public void ShowBatchEditView(IList<Sp_item> SpitemList, string batchEditName)
        {
            // The label is compared exactly against five fixed strings in separate ifs. A label
            // can match at most one branch, so at most one view opens, and any other label,
            // including null, opens none. For example, "价格" shows only the price view.
            if (batchEditName == "名称")
            {
                _nameQuaveZaView.ShowView(SpitemList);
            }
            if (batchEditName == "价格")
            {
                _priceQuaveZaView.ShowView(SpitemList);
            }
            if (batchEditName == "库存")
            {
                _numsQuaveZaView.ShowView(SpitemList);
            }
            if (batchEditName == "运费")
            {
                _shipQuaveZaView.ShowView(SpitemList);
            }
            if (batchEditName == "限购")
            {
                _limitQuaveZaView.ShowView(SpitemList);
            }


        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="SpitemList"></param>
        public void OnSaveChange(IList<Sp_item> SpitemList)
        {
            // Items are sent one service call per item, in list order; an empty list makes no
            // service calls.
            foreach (Sp_item spitem in SpitemList)
            {
                this._itemQuaveZaService.UpdateSpItem(spitem);
            }
        }

        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            return this._itemQuaveZaService.GetSpsellPropertyList(itemId);
        }

        public void OnSaveChangeSellPro(IList<Sp_sellProperty> Sp_sellProperty)
        {
            // Sell properties follow the same per-record pattern as OnSaveChange, one update call
            // each.
            foreach (Sp_sellProperty spsellProperty in Sp_sellProperty)
            {
                this._itemQuaveZaService.UpdateSpsellProperty(spsellProperty);
            }
        }
        /// <summary>
        /// The whole list goes to the common check service in a single call, and this presenter
        /// reads nothing back from it.
        /// </summary>
        public void NewCheckIntegrity(IList<Sp_item> SpitemList)
        {
            this._commonCheckService.CheckIntegrity(SpitemList);
        }
        #endregion
    }
}
