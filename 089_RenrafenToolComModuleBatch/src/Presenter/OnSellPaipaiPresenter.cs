/*
 * Manages the Paipai batch change of item on-sale times. BatchItem loads the on-sale mode, hour
 * and minute options plus the source items, then shows the view. The two checkbox handlers only
 * tell the view which controls to enable. Preview and save first validate the view entity with
 * CheckUserOpt. Preview shows the service's computed result and message. Save gets back the items
 * that failed. The user may keep the dialog open to retry only those items. Otherwise the dialog
 * closes and SaveEnd is raised.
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
    /// 拍拍批量修改上架时间
    /// </summary>
    internal class OnSellPaipaiPresenter : CommonBasePresenter, IOnSellPaipaiPresenter
    {
        /// <summary>
        /// Validates the view entity, computes previews, loads source entities and saves on-sale
        /// times.
        /// </summary>
        private IOnSellPaipaiService _onSellPaipaiService;
        private IOnSellPaipaiView _onSellPaipaiView;

        public OnSellPaipaiPresenter(IOnSellPaipaiService onSellPaipaiService, IOnSellPaipaiView onSellPaipaiView)
        {
            this._onSellPaipaiService = onSellPaipaiService;
            base.RegisterService(this._onSellPaipaiService);
            this._onSellPaipaiView = onSellPaipaiView;
            this._onSellPaipaiView.OnSellPaipaiPresenter = this;
        }

        #region IOnSellPaipaiPresenter 成员

        public void OnPreviewChange(OnSellPaipaiViewEntity viewEntity)
        {
            // A non-empty check result is shown and preview stops.
            string checkResult = this._onSellPaipaiService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._onSellPaipaiView.ShowChangeResult(checkResult);
                return;
            }
            IList<BatchItemViewEntity> result = null;
            // The service returns both the preview list and a message in checkResult. When the
            // list is empty the method returns and that message is never shown.
            this._onSellPaipaiService.GetPreviewResult(viewEntity, out result, out checkResult);
            if (result == null || result.Count <= 0) { return; }
            this._onSellPaipaiView.UpdateView(result);
            this._onSellPaipaiView.ShowChangeResult(checkResult);
        }

        public void OnResetChange()
        {
            this._onSellPaipaiView.ResetChange();
        }

        /// <summary>
        /// 保存修改（用户已在视图中确认）
        /// </summary>
        public void OnSaveChange(OnSellPaipaiViewEntity viewEntity)
        {
            // The whole save sits inside the try block, so an exception from the check, from
            // SaveChange or from the view is logged and shown. The dialog stays open.
            try
            {
                string checkResult = this._onSellPaipaiService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._onSellPaipaiView.ShowChangeResult(checkResult);
                    return;
                }
                IList<BatchItemViewEntity> result = null;
                // SaveChange hands back the items whose change failed; null or empty means every
                // item succeeded.
                this._onSellPaipaiService.SaveChange(viewEntity, out result);
                if (result != null && result.Count > 0)
                {
                    // The question embeds the failed count, e.g. 3 failures give "有3个商品…".
                    checkResult = "有" + result.Count + "个商品的上架时间批量修改失败。您是否需要重新修改这些商品的上架时间？";
                    if (this._onSellPaipaiView.AskUser(checkResult))
                    {
                        // The view is reloaded with only the failed items and the method returns,
                        // so the dialog stays open and SaveEnd is not raised.
                        this._onSellPaipaiView.IntialView(result);
                        this._onSellPaipaiView.ShowChangeResult("请重新修改商品的上架时间");
                        return;
                    }
                }
                // Reached on full success or when the user declines the retry; in both cases
                // SaveEnd fires even though some items may have failed.
                this._onSellPaipaiView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_OnSellDate_Paipai);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._onSellPaipaiView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }

        public void OnCloseView()
        {
            this._onSellPaipaiView.CloseView();
        }

        public void OnClickChkTime(bool checkState)
        {
            // Only forwards the checkbox state; the view decides which controls it enables.
            this._onSellPaipaiView.ChangeControlsEnabledByChkTime(checkState);
        }

        public void OnClickChkWhen(bool checkState)
        {
            this._onSellPaipaiView.ChangeControlsEnabledByChkWhen(checkState);
        }

        #endregion

        #region IBatchItemPresenter 成员

        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._onSellPaipaiService.GetSourceViewEntityList(itemIdList);
            // Nothing is loaded when the service returns no entities.
            if (result == null || result.Count <= 0) { return; }
            int sysId = DataConvert.ToInt(SysEnum.Batch_Paipai);
            // 上架方式、小时、分钟的选项（与商品编辑相同的枚举编码）
            this._onSellPaipaiView.LoadOnSell(ToolServer.BaseData.GetEnumItemByCode(sysId, "sjsj"),
                ToolServer.BaseData.GetEnumItemByCode(sysId, "xs"),
                ToolServer.BaseData.GetEnumItemByCode(sysId, "fz"));
            // The options are loaded into the view before the items, and the view is shown last.
            this._onSellPaipaiView.IntialView(result);
            this._onSellPaipaiView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
