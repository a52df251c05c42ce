/*
 * Presenter for a batch dialog that changes who pays shipping on a set of Taobao items. BatchItem
 * must run first: it loads the items through the service, records the shop from the first item and
 * fills the view with the shipping-way options and that shop's shipping templates. The view then
 * calls back into the event handlers. These show or hide the buyer-fee and template inputs,
 * preview the chosen way in the list, reset the list, and validate and save. The branch each
 * handler takes depends only on which of three substrings the selected shipping-way name contains.
 * A successful save closes the view and raises SaveEnd.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    internal class ShipWayTaobaoPresenter : CommonBasePresenter, IShipWayTaobaoPresenter
    {
        private IShipWayTaobaoService _shipWayTaobaoService;
        private IShipWayTaobaoView _shipWayTaobaoView;
        /// <summary>
        /// Shop of the first loaded item, set in BatchItem; while it is still 0, OnShipWayChange
        /// treats a template choice as having no templates and hides both input groups.
        /// </summary>
        private int _shopId;

        #region 构造函数
        /// <summary>
        /// Registers the service with the base presenter and gives the view a back-reference, so
        /// the view's events reach this instance.
        /// </summary>
        public ShipWayTaobaoPresenter(IShipWayTaobaoService shipWayTaobaoService, IShipWayTaobaoView shipWayTaobaoView)
        {
            _shipWayTaobaoService = shipWayTaobaoService;
            this.RegisterService(_shipWayTaobaoService);

            _shipWayTaobaoView = shipWayTaobaoView;
            _shipWayTaobaoView.ShipWayTaobaoPresenter = this;
        }
        #endregion

        #region 运费模版
        /// <summary>
        /// 对于选项发生变化时的时间
        /// </summary>
        /// <param name="shipWayName"></param>
        public void OnShipWayChange(string shipWayName)
        {
            if (!string.IsNullOrEmpty(shipWayName))
            {
                // The seller-pays test comes first, so a name containing both seller-pays and
                // buyer-pays text is treated as seller-pays. A template choice also hides
                // everything when no shop has been loaded yet.
                if (shipWayName.IndexOf("卖家承担") >= 0 || (_shopId == 0 && shipWayName.IndexOf("运费模板") >= 0))
                {
                    this._shipWayTaobaoView.SetVisibleForBuyer(false);
                    this._shipWayTaobaoView.SetVisibleForShipTpl(false);
                }
                else if (shipWayName.IndexOf("买家承担") >= 0)
                {
                    this._shipWayTaobaoView.SetVisibleForBuyer(true);
                    this._shipWayTaobaoView.SetVisibleForShipTpl(false);
                }
                else if (shipWayName.IndexOf("运费模板") >= 0)
                {
                    this._shipWayTaobaoView.SetVisibleForBuyer(false);
                    this._shipWayTaobaoView.SetVisibleForShipTpl(true);
                }
            }
        }

        /// <summary>
        /// 批量编辑预览
        /// </summary>
        /// <param name="list">列表</param>
        /// <param name="shipWayName"></param>
        /// <param name="shipSlow"></param>
        /// <param name="shipFast"></param>
        /// <param name="shipEMS"></param>
        /// <param name="shipTplId">运费模版Id</param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string shipWayName, string shipSlow, string shipFast, string shipEMS, int shipTplId)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(shipWayName))
            {
                _shipWayTaobaoView.ShowError("请选择运费承担");
                return;
            }

            // Seller-pays and template choices need no fee input, so the preview just writes the
            // untrimmed way name into each row; a name matching none of the three substrings
            // changes nothing.
            if (shipWayName.IndexOf("卖家承担") >= 0 || shipWayName.IndexOf("运费模板") >= 0)
            {
                foreach (BatchItemViewEntity batchItemVE in list)
                {
                    batchItemVE.EditedValue = shipWayName;
                }
                _shipWayTaobaoView.RrefreshList(list);
            }
            else if (shipWayName.IndexOf("买家承担") >= 0)
            {
                string errMsg = string.Empty;
                // All three fees are checked before returning, so the user sees every invalid fee
                // in one message, not just the first one.
                if (!this._shipWayTaobaoService.IsRightForBuyer(shipSlow))
                {
                    errMsg += "平邮必须是0.01-999,999的数字；";
                }
                if (!this._shipWayTaobaoService.IsRightForBuyer(shipFast))
                {
                    errMsg += "快递必须是0.01-999,999的数字；";
                }
                if (!this._shipWayTaobaoService.IsRightForBuyer(shipEMS))
                {
                    errMsg += "EMS必须是0.01-999,999的数字；";
                }
                if (!string.IsNullOrEmpty(errMsg))
                {
                    _shipWayTaobaoView.ShowError(errMsg);
                    return;
                }
                foreach (BatchItemViewEntity batchItemVE in list)
                {
                    // Unlike the seller and template branch, the buyer-pays preview stores the
                    // trimmed name.
                    batchItemVE.EditedValue = shipWayName.Trim();
                }
                //设置预览时列表的状态
                _shipWayTaobaoView.RrefreshList(list);
            }
        }

        /// <summary>
        /// 在批量编辑预览时清除，相应的数据
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity batchItemViewEntity in list)
            {
                batchItemViewEntity.EditedValue = string.Empty;
                // Rows go back to no edited value and the None state, and the shipping-way combo
                // is reset after the list is refreshed.
                batchItemViewEntity.EditState = EditStateEnum.None;
            }
            _shipWayTaobaoView.RrefreshList(list);
            _shipWayTaobaoView.SetCobShipWayValue();
        }

        /// <summary>
        /// 保存时的数据
        /// </summary>
        /// <param name="list">ItemList</param>
        /// <param name="shipWay">运费承担方式,0:不是卖家承担,1:是卖家承担,2:运费模版</param>
        /// <param name="shipWayName">运费承担名称</param>
        /// <param name="shipSlow"></param>
        /// <param name="shipFast"></param>
        /// <param name="shipEMS"></param>
        /// <param name="shipTplId">运费模版Id：0时,是系统默认的 运费模版</param>
        /// <param name="shipTpl">模版名称</param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, string shipSlow, string shipFast, string shipEMS, string shipTplId, string shipTpl)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Confirmation is asked before any validation, so a user who confirms may still get a
            // missing-selection or fee error afterwards.
            DialogResult dialogResult = _shipWayTaobaoView.ShowBesureMsgBox("您确定要批量修改运费承担？");
            if (!dialogResult.Equals(DialogResult.OK))
            {
                return;
            }

            string errMsg = string.Empty;
            if (string.IsNullOrEmpty(shipWay) || string.IsNullOrEmpty(shipWayName))
            {
                errMsg = "请选择运费承担";
                this._shipWayTaobaoView.ShowMsgBox(errMsg);
                // The error is shown both as a message box and in the view's error area.
                this._shipWayTaobaoView.ShowError(errMsg);
                return;
            }
            //非卖家承担，进行相应的验证
            if (shipWayName.IndexOf("买家承担") >= 0)
            {
                // The same fee checks as the preview are repeated here because the save can run
                // without a preview.
                if (!this._shipWayTaobaoService.IsRightForBuyer(shipSlow))
                {
                    errMsg += "平邮必须是0.01-999,999的数字；";
                }
                if (!this._shipWayTaobaoService.IsRightForBuyer(shipFast))
                {
                    errMsg += "快递必须是0.01-999,999的数字；";
                }
                if (!this._shipWayTaobaoService.IsRightForBuyer(shipEMS))
                {
                    errMsg += "EMS必须是0.01-999,999的数字；";
                }
                if (!string.IsNullOrEmpty(errMsg))
                {
                    this._shipWayTaobaoView.ShowMsgBox(errMsg);
                    this._shipWayTaobaoView.ShowError(errMsg);
                    return;
                }

                // Fees are converted only after validation passes, so the conversions receive
                // strings already accepted by IsRightForBuyer.
                this._shipWayTaobaoService.Save(list, shipWay, shipWayName, DataConvert.ToDouble(shipSlow.Trim()), DataConvert.ToDouble(shipFast.Trim()), DataConvert.ToDouble(shipEMS.Trim()));
                this._shipWayTaobaoView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd.Invoke(BatchEditTypeEnum.BatchEdit_ShipWay_Taobao);
                }
            }
            else if (shipWayName.IndexOf("卖家承担") >= 0)
            {
                // Seller-pays saves only the way and its name, with no fee or template values.
                this._shipWayTaobaoService.Save(list, shipWay, shipWayName);
                this._shipWayTaobaoView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd.Invoke(BatchEditTypeEnum.BatchEdit_ShipWay_Taobao);
                }
            }
            else if (shipWayName.IndexOf("运费模板") >= 0)
            {
                // The template id arrives as text and is converted here; the overload receives
                // both the id and the template name.
                this._shipWayTaobaoService.Save(list, shipWay, shipWayName, DataConvert.ToInt(shipTplId.Trim()), shipTpl.Trim());
                this._shipWayTaobaoView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd.Invoke(BatchEditTypeEnum.BatchEdit_ShipWay_Taobao);
                }
            }
        }

        /// <summary>
        /// 取消批量编辑
        /// </summary>
        public void OnBtnCancelClick()
        {
            _shipWayTaobaoView.CloseView();
        }

        /// <summary>
        /// 帮助的超链接
        /// </summary>
        public void OnLinkBtnHelpClick()
        {
            string url = AppConfig.GetConfig("AppConfig", "Url", "CannotFindTpl");
            // The secId parameter is added before the empty check, so the result of AddParmToUrl
            // decides whether a browser opens.
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            } 
        }        
        #endregion


        #region IBatchItemIPresenter 成员

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            IList<BatchItemViewEntity> batchItemViewEntityList = this._shipWayTaobaoService.GetViewEntityList(itemIds);
            if (batchItemViewEntityList == null || batchItemViewEntityList.Count <= 0)
            {
                return;
            }
            // All items in a batch are assumed to share one shop; only the first row's shop is
            // used to look up shipping templates.
            this._shopId = batchItemViewEntityList[0].ShopId;
            this._shipWayTaobaoView.RrefreshList(batchItemViewEntityList);

            //运费模版
            IList<Sys_sysEnumItem> sysEnumItem = ToolServer.BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Taobao), "yflx");
            if (sysEnumItem == null)
            {
                sysEnumItem = new List<Sys_sysEnumItem>();
            }
            // A template entry with Value "1" is appended to the shipping-way options fetched
            // under the "yflx" code, so it appears as one more choice in the same list.
            Sys_sysEnumItem item = new Sys_sysEnumItem();
            item.Enumitemname = "运费模板";
            item.Value = "1";
            sysEnumItem.Add(item);

            // A null template list becomes an empty one, so InitView always receives non-null
            // lists.
            IList<Sys_shopShip> shopShipList = ToolServer.ShopData.GetShopShipsByShopId(_shopId);
            if (shopShipList == null)
            {
                shopShipList = new List<Sys_shopShip>();
            }
            // The header states how many items were loaded, for example "您当前批量修改3个商品" for three
            // items.
            this._shipWayTaobaoView.InitView("您当前批量修改" + batchItemViewEntityList.Count + "个商品", sysEnumItem, shopShipList);
        }

        /// <summary>
        /// Raised with BatchEdit_ShipWay_Taobao after a successful save and after the view is
        /// closed; no subscriber means nothing is raised.
        /// </summary>
        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
