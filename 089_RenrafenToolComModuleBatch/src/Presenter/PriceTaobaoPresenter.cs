/*
 * Drives the Taobao batch price dialog in the same pattern as its Paipai counterpart. BatchItem
 * fills and shows the view, and preview and save validate through CheckUserOpt first. Save stores
 * what it can, then lets the user retry the failed items in the still-open dialog. SaveEnd reports
 * BatchEdit_Price_Taobao once the dialog closes after a save.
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
    /// 淘宝批量修改商品价格
    /// </summary>
    internal class PriceTaobaoPresenter : CommonBasePresenter, IPriceTaobaoPresenter
    {
        private IPriceTaobaoService _priceTaobaoService;
        private IPriceTaobaoView _priceTaobaoView;

        public PriceTaobaoPresenter(IPriceTaobaoService priceTaobaoService, IPriceTaobaoView priceTaobaoView)
        {
            // The service is registered with the base presenter before the view is wired. Setting
            // the view's presenter property routes its button and field events back to this
            // instance.
            this._priceTaobaoService = priceTaobaoService;
            base.RegisterService(this._priceTaobaoService);
            this._priceTaobaoView = priceTaobaoView;
            this._priceTaobaoView.PriceTaobaoPresenter = this;
        }

        #region IPriceTaobaoPresenter 成员

        /// <summary>
        /// 修改编辑类型
        /// </summary>
        public void OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            this._priceTaobaoView.ChangeControlsEnabled(changeType);
        }

        /// <summary>
        /// 预览修改
        /// </summary>
        public void OnPreviewChange(PriceTaobaoViewEntity viewEntity)
        {
            // Validation errors come back as text; any non-empty text stops the preview and is
            // shown as is.
            string checkResult = this._priceTaobaoService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                this._priceTaobaoView.ShowChangeResult(checkResult);
                return;
            }
            IList<BatchItemViewEntity> result = null;
            this._priceTaobaoService.GetPreviewResult(viewEntity, out result, out checkResult);
            // An empty or null preview leaves the view untouched, and the checkResult text from
            // the service is then not shown.
            if (result == null || result.Count <= 0) { return; }
            this._priceTaobaoView.UpdateView(result);
            this._priceTaobaoView.ShowChangeResult(checkResult);
        }

        /// <summary>
        /// 重置修改
        /// </summary>
        public void OnResetChange()
        {
            this._priceTaobaoView.ResetChange();
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        public void OnSaveChange(PriceTaobaoViewEntity viewEntity)
        {
            // Declining the confirmation returns before any validation or service call.
            if (!this._priceTaobaoView.AskUser("您确定要批量修改商品价格吗？"))
            {
                return;
            }
            try
            {
                string checkResult = this._priceTaobaoService.CheckUserOpt(viewEntity);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    this._priceTaobaoView.ShowChangeResult(checkResult);
                    return;
                }
                IList<BatchItemViewEntity> result = null;
                // 返回修改失败的商品，其余的已保存
                this._priceTaobaoService.SaveChange(viewEntity, out result);
                // The service returns only the failed items. Example: 2 failures out of 5 mean 3
                // prices are saved, and the prompt reports 2. A yes answer rebuilds the view with
                // just those 2 and returns early.
                if (result != null && result.Count > 0)
                {
                    checkResult = "有" + result.Count + "个商品的价格批量修改失败：价格必须是0.01至100,000,000.00元。您是否需要重新修改这些商品的价格？";
                    if (this._priceTaobaoView.AskUser(checkResult))
                    {
                        // 只留下修改失败的商品，窗口不关闭
                        this._priceTaobaoView.IntialView(result);
                        this._priceTaobaoView.ShowChangeResult("请重新修改商品价格");
                        return;
                    }
                }
                // Reached after full success or after the user declines the retry. SaveEnd then
                // fires after the view is closed.
                this._priceTaobaoView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_Price_Taobao);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their detail, and the user only sees a generic
                // message. The view stays open and SaveEnd is not raised.
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                this._priceTaobaoView.ShowChangeResult("保存批量修改结果时出现异常");
            }
        }

        /// <summary>
        /// 取消当前修改
        /// </summary>
        public void OnCloseView()
        {
            this._priceTaobaoView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        /// <summary>
        /// 批量修改
        /// </summary>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            // The dialog is shown only when there are ids and the service returns source rows for
            // them, and it is initialised before it is shown.
            if (itemIdList == null || itemIdList.Count <= 0) { return; }
            IList<BatchItemViewEntity> result = this._priceTaobaoService.GetSourceViewEntityList(itemIdList);
            if (result == null || result.Count <= 0) { return; }
            this._priceTaobaoView.IntialView(result);
            this._priceTaobaoView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
