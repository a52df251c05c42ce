/*
 * Runs the batch rename window. BatchItem loads the items' current names and shows the view. The
 * view then calls back through NameAlibabaPresenter to switch edit type, preview, reset, save or
 * close. Preview and save both first run CheckUserOpt on the NameViewEntity, and any non-empty
 * text is shown and stops the action. Saving persists what it can and returns the items that
 * failed, so the user can retry just those in the same window. SaveEnd fires only when the window
 * closes after a save.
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
    /// 阿里巴巴批量修改商品名称
    /// </summary>
    internal class NameAlibabaPresenter : CommonBasePresenter, INameAlibabaPresenter
    {
        private INameAlibabaService _nameAlibabaService;
        private INameAlibabaView _nameAlibabaView;

        public NameAlibabaPresenter(INameAlibabaService nameAlibabaService, INameAlibabaView nameAlibabaView)
        {
            this._nameAlibabaService = nameAlibabaService;
            base.RegisterService(this._nameAlibabaService);
            this._nameAlibabaView = nameAlibabaView;
            this._nameAlibabaView.NameAlibabaPresenter = this;
        }

        #region INameAlibabaPresenter 成员

        /// <summary>
        /// 修改编辑类型
        /// </summary>
        public void OnChangeEditType(NameViewEntity.ChangeTypeEnum changeType)
        {
            // Only switches which view controls are enabled for the chosen change type; no item
            // data changes.
            this._nameAlibabaView.ChangeControlsEnabled(changeType);
        }

        /// <summary>
        /// 预览修改
        /// </summary>
        public void OnPreviewChange(NameViewEntity viewEntity)
        {
            // Non-empty text from CheckUserOpt means the options are invalid, and the preview
            // stops after showing it.
            string checkResult = this._nameAlibabaService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._nameAlibabaView.ShowChangeResult(checkResult);
                return;
            }
            IList<BatchItemViewEntity> result = null;
            // checkResult is reused for the message returned by GetPreviewResult, which is shown
            // after the rows update. If the preview yields no rows, neither the rows nor the
            // message are updated.
            this._nameAlibabaService.GetPreviewResult(viewEntity, out result, out checkResult);
            if (result == null || result.Count <= 0) { return; }
            this._nameAlibabaView.UpdateView(result);
            this._nameAlibabaView.ShowChangeResult(checkResult);
        }

        /// <summary>
        /// 重置修改
        /// </summary>
        public void OnResetChange()
        {
            this._nameAlibabaView.ResetChange();
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        public void OnSaveChange(NameViewEntity viewEntity)
        {
            try
            {
                // Validation runs again here, so saving never relies on an earlier preview having
                // passed.
                string checkResult = this._nameAlibabaService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._nameAlibabaView.ShowChangeResult(checkResult);
                    return;
                }
                IList<BatchItemViewEntity> result = null;
                // 返回修改失败的商品，其余的已保存
                this._nameAlibabaService.SaveChange(viewEntity, out result);
                if (result != null && result.Count > 0)
                {
                    // For 2 failed items the text begins 有2个商品. It states the rule that names must
                    // be 3 to 60 bytes, with a Chinese character counting as two.
                    checkResult = "有" + result.Count + "个商品的名称批量修改失败：商品名称须为3至60个字节，一个汉字为两个字节。您是否需要重新修改这些商品的名称？";
                    // If the user declines, control falls through to close the window and raise
                    // SaveEnd even though some names failed to save.
                    if (this._nameAlibabaView.AskUser(checkResult))
                    {
                        // 只留下修改失败的商品，窗口不关闭
                        this._nameAlibabaView.IntialView(result);
                        this._nameAlibabaView.ShowChangeResult("请重新修改商品名称");
                        return;
                    }
                }
                this._nameAlibabaView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_Name_Alibaba);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                // Any exception from checking, saving or the view calls ends up here. The window
                // stays open and SaveEnd is not raised.
                this._nameAlibabaView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }

        /// <summary>
        /// 取消当前修改
        /// </summary>
        public void OnCloseView()
        {
            // Closes without saving and without raising SaveEnd.
            this._nameAlibabaView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        /// <summary>
        /// 批量修改
        /// </summary>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._nameAlibabaService.GetSourceViewEntityList(itemIdList);
            // No rows from the service means the view is neither initialised nor shown.
            if (result == null || result.Count <= 0) { return; }
            this._nameAlibabaView.IntialView(result);
            this._nameAlibabaView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
