/*
 * Runs the batch rename window for items tagged BatchEdit_Name_Taobao, using NameTaobaoViewEntity
 * for the user's options. BatchItem loads current names and shows the view. The view calls back
 * through NameTaobaoPresenter to switch edit type, preview, reset, save or close. Preview and save
 * both begin with CheckUserOpt, and any non-empty text is shown and stops the action. Saving
 * returns the failed items for an optional retry in the same window. SaveEnd fires only when the
 * window closes after a save.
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
    /// 淘宝批量修改商品名称
    /// </summary>
    internal class NameTaobaoPresenter : CommonBasePresenter, INameTaobaoPresenter
    {
        private INameTaobaoService _nameTaobaoService;
        private INameTaobaoView _nameTaobaoView;

        public NameTaobaoPresenter(INameTaobaoService nameTaobaoService, INameTaobaoView nameTaobaoView)
        {
            this._nameTaobaoService = nameTaobaoService;
            base.RegisterService(this._nameTaobaoService);
            this._nameTaobaoView = nameTaobaoView;
            this._nameTaobaoView.NameTaobaoPresenter = this;
        }

        #region INameTaobaoPresenter 成员

        /// <summary>
        /// 修改编辑类型
        /// </summary>
        public void OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            // Only switches which view controls are enabled for the chosen change type; no item
            // data changes.
            this._nameTaobaoView.ChangeControlsEnabled(changeType);
        }

        /// <summary>
        /// 预览修改
        /// </summary>
        public void OnPreviewChange(NameTaobaoViewEntity viewEntity)
        {
            // Non-empty text from CheckUserOpt means the options are invalid, and the preview
            // stops after showing it.
            string checkResult = this._nameTaobaoService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._nameTaobaoView.ShowChangeResult(checkResult);
                return;
            }
            IList<BatchItemViewEntity> result = null;
            // checkResult is reused for GetPreviewResult's message, which is shown after the rows
            // update. An empty result leaves both the rows and the message unchanged.
            this._nameTaobaoService.GetPreviewResult(viewEntity, out result, out checkResult);
            if (result == null || result.Count <= 0) { return; }
            this._nameTaobaoView.UpdateView(result);
            this._nameTaobaoView.ShowChangeResult(checkResult);
        }

        /// <summary>
        /// 重置修改
        /// </summary>
        public void OnResetChange()
        {
            this._nameTaobaoView.ResetChange();
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        public void OnSaveChange(NameTaobaoViewEntity viewEntity)
        {
            try
            {
                // Validation runs again here, so saving never relies on an earlier preview having
                // passed.
                string checkResult = this._nameTaobaoService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._nameTaobaoView.ShowChangeResult(checkResult);
                    return;
                }
                IList<BatchItemViewEntity> result = null;
                // 返回修改失败的商品，其余的已保存
                this._nameTaobaoService.SaveChange(viewEntity, out result);
                if (result != null && result.Count > 0)
                {
                    // For 4 failed items the text begins 有4个商品. It restates the rule of 3 to 60
                    // bytes, with a Chinese character counting as two.
                    checkResult = "有" + result.Count + "个商品的名称批量修改失败：商品名称须为3至60个字节，一个汉字为两个字节。您是否需要重新修改这些商品的名称？";
                    // If the user declines, the window closes and SaveEnd is raised even though
                    // some names failed.
                    if (this._nameTaobaoView.AskUser(checkResult))
                    {
                        // 只留下修改失败的商品，窗口不关闭
                        this._nameTaobaoView.IntialView(result);
                        this._nameTaobaoView.ShowChangeResult("请重新修改商品名称");
                        return;
                    }
                }
                this._nameTaobaoView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_Name_Taobao);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                // Any exception from checking, saving or the view calls ends up here. The window
                // stays open and SaveEnd is not raised.
                this._nameTaobaoView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }

        /// <summary>
        /// 取消当前修改
        /// </summary>
        public void OnCloseView()
        {
            // Closes without saving and without raising SaveEnd.
            this._nameTaobaoView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        /// <summary>
        /// 批量修改
        /// </summary>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._nameTaobaoService.GetSourceViewEntityList(itemIdList);
            // No rows from the service means the view is neither initialised nor shown.
            if (result == null || result.Count <= 0) { return; }
            this._nameTaobaoView.IntialView(result);
            this._nameTaobaoView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
