/*
 * Sets whether each item's picture and/or price is shown only to members, for a batch of items.
 * BatchItem loads current-state rows from IIsAlibabaService via GetSourceViewEntityListByAuthOffer
 * and shows the view. The view then calls OnPreviewChange to stamp every row with the label for
 * the chosen flags, and OnSaveChange to persist them. A save closes the window and raises SaveEnd
 * only when no error text comes back. Otherwise the window stays open and shows the message.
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
    /// 阿里巴巴批量修改图片、价格是否仅会员可见
    /// </summary>
    internal class IsPicAndPriceAlibabaPresenter : CommonBasePresenter, IIsPicAndPriceAlibabaPresenter
    {
        private IIsAlibabaService _isAlibabaService;
        private IIsPicAndPriceAlibabaView _isPicAndPriceAlibabaView;

        public IsPicAndPriceAlibabaPresenter(IIsAlibabaService isAlibabaService, IIsPicAndPriceAlibabaView isPicAndPriceAlibabaView)
        {
            this._isAlibabaService = isAlibabaService;
            base.RegisterService(this._isAlibabaService);
            this._isPicAndPriceAlibabaView = isPicAndPriceAlibabaView;
            // Gives the view a reference to this presenter so its preview and save actions can
            // call back here.
            this._isPicAndPriceAlibabaView.IsPicAndPriceAlibabaPresenter = this;
        }

        #region IIsPicAndPriceAlibabaPresenter 成员

        /// <summary>
        /// 预览：修改后值与 IsAlibabaService 显示当前值的文字相同
        /// </summary>
        public void OnPreviewChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer)
        {
            if (sourceViewEntityList == null || sourceViewEntityList.Count <= 0) { return; }
            string editedValue;
            // The two flags map to four labels. Both true gives the combined label, and one true
            // gives that one's label. Both false gives 图片、价格未设置私密. For example, isPicAuthOffer
            // false with isPriceAuthOffer true yields 价格仅会员可见.
            if (isPicAuthOffer && isPriceAuthOffer)
            {
                editedValue = "图片、价格仅会员可见";
            }
            else if (isPicAuthOffer)
            {
                editedValue = "图片仅会员可见";
            }
            else if (isPriceAuthOffer)
            {
                editedValue = "价格仅会员可见";
            }
            else
            {
                editedValue = "图片、价格未设置私密";
            }
            foreach (BatchItemViewEntity entity in sourceViewEntityList)
            {
                entity.EditedValue = editedValue;
                // Every row gets the same label and Success state whatever it held before. Preview
                // only changes the in-memory rows and saves nothing.
                entity.EditState = EditStateEnum.Success;
            }
            this._isPicAndPriceAlibabaView.UpdateView(sourceViewEntityList);
        }

        /// <summary>
        /// 保存；成功则关闭窗口
        /// </summary>
        public void OnSaveChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer)
        {
            if (sourceViewEntityList == null || sourceViewEntityList.Count <= 0) { return; }
            // errorInfo starts empty, so if it is still empty after the call the save counts as
            // successful.
            string errorInfo = string.Empty;
            try
            {
                this._isAlibabaService.SaveAuthOfferResult(sourceViewEntityList, isPicAuthOffer, isPriceAuthOffer, out errorInfo);
            }
            catch (Exception ex)
            {
                // An exception is logged and turned into error text, so it takes the same
                // stay-open path as a reported failure instead of propagating.
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                errorInfo = "保存批量修改结果时出现异常";
            }
            if (!string.IsNullOrEmpty(errorInfo))
            {
                this._isPicAndPriceAlibabaView.ShowChangeResult(errorInfo);
                return;
            }
            // The view is closed before SaveEnd fires, so listeners run after the window is gone.
            this._isPicAndPriceAlibabaView.CloseView();
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_IsPicAndPriceAuthOffer_Alibaba);
            }
        }

        #endregion

        #region IBatchItemPresenter 成员

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._isAlibabaService.GetSourceViewEntityListByAuthOffer(itemIds);
            // If the service returns no rows, the view is never initialised or shown.
            if (result == null || result.Count <= 0) { return; }
            this._isPicAndPriceAlibabaView.IntialView(result);
            this._isPicAndPriceAlibabaView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
