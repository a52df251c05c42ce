/*
 * Sets whether items support mixed batches, for a batch of items. BatchItem loads current rows
 * from IIsAlibabaService via GetSourceViewEntityListBySupport and shows the view. The view calls
 * OnPreviewChange to label every row with the chosen setting, and OnSaveChange to persist it. The
 * window closes and SaveEnd fires only when the save reports no error text.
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
    /// 阿里巴巴批量修改是否支持混批
    /// </summary>
    internal class IsSupportMixAlibabaPresenter : CommonBasePresenter, IIsSupportMixAlibabaPresenter
    {
        private IIsAlibabaService _isAlibabaService;
        private IIsSupportMixAlibabaView _isSupportMixAlibabaView;

        public IsSupportMixAlibabaPresenter(IIsAlibabaService isAlibabaService, IIsSupportMixAlibabaView isSupportMixAlibabaView)
        {
            this._isAlibabaService = isAlibabaService;
            base.RegisterService(this._isAlibabaService);
            this._isSupportMixAlibabaView = isSupportMixAlibabaView;
            // Gives the view a reference to this presenter for its preview and save callbacks.
            this._isSupportMixAlibabaView.IsSupportMixAlibabaPresenter = this;
        }

        #region IIsSupportMixAlibabaPresenter 成员

        /// <summary>
        /// 预览：每个商品的修改后值为所选的是否支持混批
        /// </summary>
        public void OnPreviewChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport)
        {
            if (sourceViewEntityList == null || sourceViewEntityList.Count <= 0) { return; }
            foreach (BatchItemViewEntity entity in sourceViewEntityList)
            {
                // The boolean picks one of two labels: true gives 支持混批 and false gives 不支持混批.
                // Every row gets the same label and Success state, and nothing is saved yet.
                entity.EditedValue = isSupport ? "支持混批" : "不支持混批";
                entity.EditState = EditStateEnum.Success;
            }
            this._isSupportMixAlibabaView.UpdateView(sourceViewEntityList);
        }

        /// <summary>
        /// 保存；成功则关闭窗口
        /// </summary>
        public void OnSaveChange(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport)
        {
            if (sourceViewEntityList == null || sourceViewEntityList.Count <= 0) { return; }
            // An empty errorInfo after SaveSupportResult means success; any text keeps the window
            // open.
            string errorInfo = string.Empty;
            try
            {
                this._isAlibabaService.SaveSupportResult(sourceViewEntityList, isSupport, out errorInfo);
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into error text, so it is shown to the user
                // rather than rethrown.
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                errorInfo = "保存批量修改结果时出现异常";
            }
            if (!string.IsNullOrEmpty(errorInfo))
            {
                this._isSupportMixAlibabaView.ShowChangeResult(errorInfo);
                return;
            }
            // CloseView runs before SaveEnd, so listeners see the window already closed.
            this._isSupportMixAlibabaView.CloseView();
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_IsSupportMix_Alibaba);
            }
        }

        #endregion

        #region IBatchItemPresenter 成员

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._isAlibabaService.GetSourceViewEntityListBySupport(itemIds);
            // No rows from the service means the view is neither initialised nor shown.
            if (result == null || result.Count <= 0) { return; }
            this._isSupportMixAlibabaView.IntialView(result);
            this._isSupportMixAlibabaView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
