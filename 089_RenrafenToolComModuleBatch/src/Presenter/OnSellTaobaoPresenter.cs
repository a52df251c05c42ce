/*
 * Manages the Taobao batch change of item on-sale times. BatchItem fills the view with the on-sale
 * mode, hour and minute options and the source items, then shows it. The checkbox handlers only
 * pass their state to the view to enable or disable controls. Preview and save both start with
 * CheckUserOpt. Preview displays the computed items and message. Save returns the items that
 * failed. The user may retry only those in the same dialog, or close it, which raises SaveEnd.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝批量修改上架时间
    /// </summary>
    internal class OnSellTaobaoPresenter : CommonBasePresenter, IOnSellTaobaoPresenter
    {
        /// <summary>
        /// Checks the options, builds preview results, supplies source entities and persists
        /// on-sale times.
        /// </summary>
        private IOnSellTaobaoService _onSellTaobaoService;
        private IOnSellTaobaoView _onSellTaobaoView;

        public OnSellTaobaoPresenter(IOnSellTaobaoService onSellTaobaoService, IOnSellTaobaoView onSellTaobaoView)
        {
            this._onSellTaobaoService = onSellTaobaoService;
            base.RegisterService(this._onSellTaobaoService);
            this._onSellTaobaoView = onSellTaobaoView;
            this._onSellTaobaoView.OnSellTaobaoPresenter = this;
        }

        #region IOnSellTaobaoPresenter 成员

        public void OnPreviewChange(OnSellTaobaoViewEntity viewEntity)
        {
            // If the check returns text, it is displayed and no preview is made.
            string checkResult = this._onSellTaobaoService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._onSellTaobaoView.ShowChangeResult(checkResult);
                return;
            }
            IList<BatchItemViewEntity> result = null;
            // checkResult is reused as an out message from the service. With no result items the
            // method returns early and that message is not displayed.
            this._onSellTaobaoService.GetPreviewResult(viewEntity, out result, out checkResult);
            if (result == null || result.Count <= 0) { return; }
            this._onSellTaobaoView.UpdateView(result);
            this._onSellTaobaoView.ShowChangeResult(checkResult);
        }

        public void OnResetChange()
        {
            this._onSellTaobaoView.ResetChange();
        }

        /// <summary>
        /// 保存修改（用户已在视图中确认）
        /// </summary>
        public void OnSaveChange(OnSellTaobaoViewEntity viewEntity)
        {
            // Every step of saving is inside the try block, so any exception is logged, a generic
            // message is shown and the view stays open.
            try
            {
                string checkResult = this._onSellTaobaoService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._onSellTaobaoView.ShowChangeResult(checkResult);
                    return;
                }
                IList<BatchItemViewEntity> result = null;
                // On return, result holds the items that could not be changed; null or empty means
                // none failed.
                this._onSellTaobaoService.SaveChange(viewEntity, out result);
                if (result != null && result.Count > 0)
                {
                    // The failed count goes into the question, e.g. 2 failures give "有2个商品…".
                    checkResult = "有" + result.Count + "个商品的上架时间批量修改失败。您是否需要重新修改这些商品的上架时间？";
                    if (this._onSellTaobaoView.AskUser(checkResult))
                    {
                        // Accepting the retry puts only the failed items back in the view and
                        // returns before closing or raising SaveEnd.
                        this._onSellTaobaoView.IntialView(result);
                        this._onSellTaobaoView.ShowChangeResult("请重新修改商品的上架时间");
                        return;
                    }
                }
                // Runs after full success or a declined retry; SaveEnd is raised in both cases.
                this._onSellTaobaoView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_OnSellDate_Taobao);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._onSellTaobaoView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }

        public void OnCloseView()
        {
            this._onSellTaobaoView.CloseView();
        }

        public void OnClickChkTime(bool checkState)
        {
            // Forwards the checkbox state to the view, which enables or disables its own controls.
            this._onSellTaobaoView.ChangeControlsEnabledByChkTime(checkState);
        }

        public void OnClickChkWhen(bool checkState)
        {
            this._onSellTaobaoView.ChangeControlsEnabledByChkWhen(checkState);
        }

        #endregion

        #region IBatchItemPresenter 成员

        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._onSellTaobaoService.GetSourceViewEntityList(itemIdList);
            // An empty or null entity list stops before any options are loaded.
            if (result == null || result.Count <= 0) { return; }
            int sysId = DataConvert.ToInt(SysEnum.Batch_Taobao);
            // 上架方式、小时、分钟的选项（与商品编辑相同的枚举编码）
            this._onSellTaobaoView.LoadOnSell(ToolServer.BaseData.GetEnumItemByCode(sysId, "sjsj"),
                ToolServer.BaseData.GetEnumItemByCode(sysId, "xs"),
                ToolServer.BaseData.GetEnumItemByCode(sysId, "fz"));
            // The items are loaded after the options and before the view is shown.
            this._onSellTaobaoView.IntialView(result);
            this._onSellTaobaoView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
