/*
 * Runs the Paipai batch edit of merchant codes. BatchItem loads the selected items and shows the
 * view. Preview and save both validate the user's input through the service's CheckUserOpt first,
 * and a non-empty message is shown in the view instead of going on. Preview gets rows with the new
 * codes from the service and pushes them to the view, while save writes through the service,
 * closes the view and raises SaveEnd.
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
    /// 拍拍批量修改商家编码
    /// </summary>
    internal class CodePaipaiPresenter : CommonBasePresenter, ICodePaipaiPresenter
    {
        private ICodePaipaiService _codePaipaiService;
        private ICodePaipaiView _codePaipaiView;

        public CodePaipaiPresenter(ICodePaipaiService codePaipaiService, ICodePaipaiView codePaipaiView)
        {
            this._codePaipaiService = codePaipaiService;
            base.RegisterService(this._codePaipaiService);
            this._codePaipaiView = codePaipaiView;
            this._codePaipaiView.CodePaipaiPresenter = this;
        }

        #region ICodePaipaiPresenter 成员

        /// <summary>
        /// 预览修改
        /// </summary>
        public void OnPreviewChange(CodePaipaiViewEntity viewEntity)
        {
            // A non-empty string means the input was rejected, and that text is shown as the
            // result.
            string checkResult = this._codePaipaiService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._codePaipaiView.ShowChangeResult(checkResult);
                return;
            }
            IList<BatchItemViewEntity> result = null;
            // The rows come back through the out parameter; a null or empty result leaves the view
            // unchanged and shows no message.
            this._codePaipaiService.GetPreviewResult(viewEntity, out result);
            if (result == null || result.Count <= 0) { return; }
            this._codePaipaiView.UpdateView(result);
        }

        /// <summary>
        /// 重置修改
        /// </summary>
        public void OnResetChange()
        {
            this._codePaipaiView.ResetChange();
        }

        /// <summary>
        /// 保存修改（用户已在视图中确认）
        /// </summary>
        public void OnSaveChange(CodePaipaiViewEntity viewEntity)
        {
            // Only save is wrapped: an exception from validation, saving, closing or a SaveEnd
            // handler is logged and shown as a message, and the view stays open if it was thrown
            // before CloseView.
            try
            {
                // Save does not require a prior preview, so the input is checked again here.
                string checkResult = this._codePaipaiService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._codePaipaiView.ShowChangeResult(checkResult);
                    return;
                }
                this._codePaipaiService.SaveChange(viewEntity);
                this._codePaipaiView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_Code_Paipai);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._codePaipaiView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }

        /// <summary>
        /// 取消当前修改
        /// </summary>
        public void OnCloseView()
        {
            this._codePaipaiView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        /// <summary>
        /// 批量修改
        /// </summary>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            // editValue is not used; the view collects the new code settings itself.
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._codePaipaiService.GetSourceViewEntityList(itemIdList);
            // If the service returns no rows, the view is not shown.
            if (result == null || result.Count <= 0) { return; }
            this._codePaipaiView.IntialView(result);
            this._codePaipaiView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
