/*
 * Controls the Paipai batch edit of item quantities. BatchItem loads the source entities and shows
 * the view. Preview fills in each item's new quantity and marks it Success. Preview and save both
 * first validate the typed quantity with the service's CheckUserOpt. A non-empty result is shown
 * to the user and stops the action. Save asks for confirmation and passes the whole view entity to
 * the service. Only a save without exceptions closes the view and raises SaveEnd.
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
    /// 拍拍批量修改商品数量
    /// </summary>
    internal class NumsPaipaiPresenter : CommonBasePresenter, INumsPaipaiPresenter
    {
        /// <summary>
        /// Validates the quantity, gives each item's stock configuration count, loads the source
        /// entities and saves.
        /// </summary>
        private INumsPaipaiService _numsPaipaiService;
        private INumsPaipaiView _numsPaipaiView;

        public NumsPaipaiPresenter(INumsPaipaiService numsPaipaiService, INumsPaipaiView numsPaipaiView)
        {
            this._numsPaipaiService = numsPaipaiService;
            base.RegisterService(this._numsPaipaiService);
            this._numsPaipaiView = numsPaipaiView;
            this._numsPaipaiView.NumsPaipaiPresenter = this;
        }

        #region INumsPaipaiPresenter 成员

        /// <summary>
        /// 预览：有库存配置的商品，数量为每个配置的数量之和
        /// </summary>
        public void OnPreviewChange(NumsPaipaiViewEntity viewEntity)
        {
            // A non-empty check result is the error text to show; preview stops there and leaves
            // the entities unchanged.
            string checkResult = this._numsPaipaiService.CheckUserOpt(viewEntity.Nums);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._numsPaipaiView.ShowChangeResult(checkResult);
                return;
            }
            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0) { return; }
            // The typed quantity is checked before it is converted, and the loop then uses this
            // one number for every item.
            int nums = DataConvert.ToInt(viewEntity.Nums);
            int sellProCount;
            foreach (BatchItemViewEntity entity in viewEntity.SourceViewEntityList)
            {
                // Items with stock configurations get the quantity once per configuration. E.g.
                // quantity 10 with 3 configurations gives 30. A count of 0 leaves 10.
                sellProCount = this._numsPaipaiService.GetSellProCount(entity.ItemId);
                entity.EditedValue = DataConvert.ToString(sellProCount > 0 ? nums * sellProCount : nums);
                entity.EditState = EditStateEnum.Success;
            }
            this._numsPaipaiView.UpdateView(viewEntity.SourceViewEntityList);
            // An empty message clears any earlier error after a successful preview.
            this._numsPaipaiView.ShowChangeResult(string.Empty);
        }

        public void OnResetChange()
        {
            this._numsPaipaiView.ResetChange();
        }

        public void OnSaveChange(NumsPaipaiViewEntity viewEntity)
        {
            string checkResult = this._numsPaipaiService.CheckUserOpt(viewEntity.Nums);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._numsPaipaiView.ShowChangeResult(checkResult);
                return;
            }
            // Save repeats the check because the quantity may have changed since preview. A
            // declined confirmation returns without saving.
            if (!this._numsPaipaiView.BesureMsgBox("您确定要批量修改商品数量吗？"))
            {
                return;
            }
            try
            {
                this._numsPaipaiService.SaveChange(viewEntity);
            }
            catch (Exception ex)
            {
                // On failure the exception is logged and a generic message is shown. The view
                // stays open and SaveEnd is not raised.
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._numsPaipaiView.ShowChangeResult("保存批量修改结果时出现异常");
                return;
            }
            this._numsPaipaiView.CloseView();
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_Nums_Paipai);
            }
        }

        public void OnCloseView()
        {
            this._numsPaipaiView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._numsPaipaiService.GetSourceViewEntityList(itemIdList);
            // An empty result from the service means the view is neither initialised nor shown.
            if (result == null || result.Count <= 0) { return; }
            this._numsPaipaiView.IntialView(result);
            this._numsPaipaiView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
