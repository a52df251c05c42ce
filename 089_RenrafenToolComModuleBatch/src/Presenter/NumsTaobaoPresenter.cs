/*
 * Controls the Taobao batch edit of item quantities. BatchItem loads the source entities,
 * initialises the view and shows it. Preview and save both start by passing the typed quantity to
 * CheckUserOpt, whose non-empty result is an error to display. Preview computes each item's new
 * quantity from its stock configuration count. Save asks the user to confirm and hands the whole
 * view entity to the service. SaveEnd follows only when the save did not throw and the view has
 * closed.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝批量修改商品数量
    /// </summary>
    internal class NumsTaobaoPresenter : CommonBasePresenter, INumsTaobaoPresenter
    {
        /// <summary>
        /// Checks the quantity, counts each item's stock configurations, supplies source entities
        /// and saves changes.
        /// </summary>
        private INumsTaobaoService _numsTaobaoService;
        private INumsTaobaoView _numsTaobaoView;

        public NumsTaobaoPresenter(INumsTaobaoService numsTaobaoService, INumsTaobaoView numsTaobaoView)
        {
            this._numsTaobaoService = numsTaobaoService;
            base.RegisterService(this._numsTaobaoService);
            this._numsTaobaoView = numsTaobaoView;
            this._numsTaobaoView.NumsTaobaoPresenter = this;
        }

        #region INumsTaobaoPresenter 成员

        /// <summary>
        /// 预览：有库存配置的商品，数量为每个配置的数量之和
        /// </summary>
        public void OnPreviewChange(NumsTaobaoViewEntity viewEntity)
        {
            // When the check fails the message is shown and no entity is modified.
            string checkResult = this._numsTaobaoService.CheckUserOpt(viewEntity.Nums);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._numsTaobaoView.ShowChangeResult(checkResult);
                return;
            }
            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0) { return; }
            // After the check passes, the quantity is converted once and the same value is applied
            // to every item in the loop.
            int nums = DataConvert.ToInt(viewEntity.Nums);
            int sellProCount;
            foreach (BatchItemViewEntity entity in viewEntity.SourceViewEntityList)
            {
                // For an item with configurations the value is multiplied by their count. E.g. 5
                // with 4 configurations gives 20. With no configurations the value stays 5.
                sellProCount = this._numsTaobaoService.GetSellProCount(entity.ItemId);
                entity.EditedValue = DataConvert.ToString(sellProCount > 0 ? nums * sellProCount : nums);
                entity.EditState = EditStateEnum.Success;
            }
            this._numsTaobaoView.UpdateView(viewEntity.SourceViewEntityList);
            // An empty result message clears any earlier error once the preview has succeeded.
            this._numsTaobaoView.ShowChangeResult(string.Empty);
        }

        public void OnResetChange()
        {
            this._numsTaobaoView.ResetChange();
        }

        public void OnSaveChange(NumsTaobaoViewEntity viewEntity)
        {
            string checkResult = this._numsTaobaoService.CheckUserOpt(viewEntity.Nums);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._numsTaobaoView.ShowChangeResult(checkResult);
                return;
            }
            // The check is repeated at save time. If the user declines the confirmation, nothing
            // is saved.
            if (!this._numsTaobaoView.BesureMsgBox("您确定要批量修改商品数量吗？"))
            {
                return;
            }
            try
            {
                this._numsTaobaoService.SaveChange(viewEntity);
            }
            catch (Exception ex)
            {
                // The exception is logged and a generic message is shown. The dialog remains open
                // and no SaveEnd event fires.
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._numsTaobaoView.ShowChangeResult("保存批量修改结果时出现异常");
                return;
            }
            this._numsTaobaoView.CloseView();
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_Nums_Taobao);
            }
        }

        public void OnCloseView()
        {
            this._numsTaobaoView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._numsTaobaoService.GetSourceViewEntityList(itemIdList);
            // With no source entities, nothing is initialised or shown.
            if (result == null || result.Count <= 0) { return; }
            this._numsTaobaoView.IntialView(result);
            this._numsTaobaoView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
