/*
 * Runs the Alibaba batch edit of item prices. BatchItem gets price view entities from the shared
 * Alibaba service, initialises the view and shows it. The view returns the edited list through
 * OnSave. The service reports failures as out text. That text, or a generic message after a logged
 * exception, is shown while the dialog stays open. Only an empty error closes the view and raises
 * SaveEnd.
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
    /// 阿里巴巴批量修改商品价格
    /// </summary>
    internal class PriceAlibabaPresenter : CommonBasePresenter, IPriceAlibabaPresenter
    {
        /// <summary>
        /// Shared Alibaba service, used here for price entities and saving price results.
        /// </summary>
        private IIsAlibabaService _isAlibabaService;
        private IPriceAlibabaView _priceAlibabaView;

        public PriceAlibabaPresenter(IIsAlibabaService isAlibabaService, IPriceAlibabaView priceAlibabaView)
        {
            this._isAlibabaService = isAlibabaService;
            base.RegisterService(this._isAlibabaService);
            this._priceAlibabaView = priceAlibabaView;
            this._priceAlibabaView.PriceAlibabaPresenter = this;
        }

        #region IPriceAlibabaPresenter 成员

        /// <summary>
        /// 保存修改后的商品价格；成功则关闭窗口
        /// </summary>
        public void OnSave(IList<AlibabaViewEntity> targetViewEntityList)
        {
            // With a null or empty list the method returns and nothing is shown.
            if (targetViewEntityList == null || targetViewEntityList.Count <= 0)
            {
                return;
            }
            string errorInfo = string.Empty;
            try
            {
                // errorInfo carries the service's failure text, and an empty value means the
                // prices were saved.
                this._isAlibabaService.SavePriceResult(targetViewEntityList, out errorInfo);
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存批量修改结果时出现异常", ex);
                // A caught exception is logged and given an error text, so the window stays open
                // as for a reported failure.
                errorInfo = "保存批量修改结果时出现异常";
            }
            if (!string.IsNullOrEmpty(errorInfo))
            {
                this._priceAlibabaView.ShowChangeResult(errorInfo);
                return;
            }
            // Only reached with no error: the view closes first, then SaveEnd reports the Alibaba
            // price edit.
            this._priceAlibabaView.CloseView();
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_Price_Alibaba);
            }
        }

        #endregion

        #region IBatchItemPresenter 成员

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0) { return; }
            // The view is built and shown only when the service returns at least one price entity.
            IList<AlibabaViewEntity> result = this._isAlibabaService.GetAlibabaPriceViewEntityList(itemIds);
            if (result == null || result.Count <= 0) { return; }
            this._priceAlibabaView.IntialView(result);
            this._priceAlibabaView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
