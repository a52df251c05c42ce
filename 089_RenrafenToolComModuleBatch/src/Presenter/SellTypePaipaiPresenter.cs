/*
 * Drives a batch dialog that changes the sell type of items. BatchItem loads view entities for the
 * requested ids from the service, shows them and fills the dialog with sell-type choices. Preview
 * validates the chosen type and the price-rise text, then writes the type into each entity's
 * EditedValue without persisting anything. Reset clears those values, and Save asks for
 * confirmation, validates again, hands the list to the service, closes the view and raises
 * SaveEnd. The constructor points the view's presenter property at this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    internal class SellTypePaipaiPresenter:CommonBasePresenter,ISellTypePaipaiPresenter
    {
        /// <summary>
        /// Service that loads view entities for item ids and persists the edited sell type; it is
        /// also registered with the base presenter.
        /// </summary>
        private ISellTypePaipaiService _sellTypePaipaiService;
        private ISellTypePaipaiView _sellTypeView;
        public SellTypePaipaiPresenter(ISellTypePaipaiService sellTypePaipaiService, ISellTypePaipaiView sellTypeView)
        {
            this._sellTypePaipaiService = sellTypePaipaiService;
            // Registration happens before the view is wired.
            RegisterService(this._sellTypePaipaiService);
            this._sellTypeView = sellTypeView;
            this._sellTypeView.SellTypePaipaiPresenter = this;
        }

        /// <summary>
        /// 更改排拍形式
        /// </summary>
        /// <param name="name"></param>
        public void OnSellTypeChange(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                _sellTypeView.ShowMsgBox("请选择出售方式");
                _sellTypeView.ShowError("请选择出售方式");
                return;
            }
            // The match is a substring test, so any type name containing this text disables the
            // price-rise input; any other name enables it.
            if (name.IndexOf(@"一口价") >= 0)
            {
                _sellTypeView.SetPriceRiceEnable(false);
            }
            else
            {
                _sellTypeView.SetPriceRiceEnable(true);
            }
        }

        /// <summary>
        /// 点击预览
        /// </summary>
        /// <param name="list"></param>
        /// <param name="name"></param>
        /// <param name="priceRise"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name, string priceRise)
        {
            // The previous error is cleared first, so a successful preview leaves no stale
            // message.
            _sellTypeView.ShowError(string.Empty);
            if (list == null || list.Count <= 0)
            {
                return;
            }

            // The checks run in order and the first failure wins: a missing type, then a missing
            // price rise for a type without the marker, then a malformed or non-positive price
            // rise.
            string priceMsg = string.Empty;
            if (string.IsNullOrEmpty(name))
            {
                priceMsg = "请填写加价幅度";
            }
            else if (name.IndexOf(@"一口价") < 0 && string.IsNullOrEmpty(priceRise))
            {
                priceMsg = "请填写加价幅度";
            }
            else if (name.IndexOf(@"一口价") < 0 && !string.IsNullOrEmpty(priceRise))
            {
                // Allows an optional minus sign, digits and one dot, so "-3" matches here but is
                // rejected by the next check, and "2.5" passes both.
                string regexString = @"^\-?[0-9]*\.?[0-9]*$";
                if (!Regex.IsMatch(priceRise.Trim(), regexString))
                {
                    priceMsg = "商品数量中包含非数字字符";
                }
                else if (DataConvert.ToDouble(priceRise.Trim()) <= 0)
                {
                    priceMsg = "加价幅度必须为大于0的整数";
                }
            }
            if (!string.IsNullOrEmpty(priceMsg))
            {
                _sellTypeView.ShowError(priceMsg);
                return;
            }
            // Preview only stamps the type name onto each entity for display; nothing is sent to
            // the service.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].EditedValue = name;
            }
            _sellTypeView.RrefreshList(list);
        }

        /// <summary>
        /// 点击重置
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (var entity in list)
            {
                // Clearing EditedValue undoes a preview; SetComboxValue then resets the selector
                // in the view.
                entity.EditedValue = string.Empty;
            }
            _sellTypeView.RrefreshList(list);
            _sellTypeView.SetComboxValue();
        }

        /// <summary>
        /// 点击保存
        /// </summary>
        /// <param name="list"></param>
        /// <param name="value"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name, string value, string priceRise)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Confirmation comes before validation, so the user confirms even when the input is
            // later rejected; any result other than OK cancels.
            DialogResult result = _sellTypeView.ShowBesureMsgBox("您确定要批量修改出售方式？");
            if (!result.Equals(DialogResult.OK))
            {
                return;
            }

            string priceMsg = string.Empty;
            if (string.IsNullOrEmpty(name))
            {
                priceMsg = "请填写加价幅度";
            }
            else if (name.IndexOf(@"一口价") < 0 && string.IsNullOrEmpty(priceRise))
            {
                priceMsg = "请填写加价幅度";
            }
            else if (!name.Equals(@"一口价") && !(string.IsNullOrEmpty(priceRise)))
            {
                string regexString = @"^\-?[0-9]*\.?[0-9]*$";
                if (!Regex.IsMatch(priceRise.Trim(), regexString))
                {
                    priceMsg = "商品数量中包含非数字字符";
                }
                else if (DataConvert.ToDouble(priceRise) <= 0)
                {
                    priceMsg = "加价幅度必须为大于0的整数";
                }
            }

            if (!string.IsNullOrEmpty(priceMsg))
            {
                _sellTypeView.ShowMsgBox(priceMsg);
                _sellTypeView.ShowError(priceMsg);
                return;
            }

            // Persisting happens before the view closes and before SaveEnd is raised.
            _sellTypePaipaiService.Save(list, value, name, DataConvert.ToDouble(priceRise.Trim()));

            _sellTypeView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_SellType_Paipai);
            }
        }

        /// <summary>
        /// 点击取消
        /// </summary>
        public void OnBtnCancelClick()
        {
            _sellTypeView.CloseView();
        }

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            IList<BatchItemViewEntity> viewEntityList = _sellTypePaipaiService.GetViewEntityList(itemIds);
            if(viewEntityList==null || viewEntityList.Count<=0)
            {
                return;
            }
            _sellTypeView.RrefreshList(viewEntityList);

            // Sell-type choices come from the enum items with code "cslx" under the Batch_Paipai
            // system enum. If there are none, the list is already shown but InitView is never
            // called.
            IList<ToolBox.DbEntity.Sys_sysEnumItem> items = ToolServer.BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Paipai), "cslx");
            if(items==null || items.Count<=0)
            {
                return;
            }

            // Items the service did not return count as failures. For example, 10 ids with 7
            // entities returned gives 7 editable and 3 that cannot be edited.
            int successedCount = viewEntityList.Count;
            int failedCount = itemIds.Count - successedCount;

            string message = "您当前批量修改" + successedCount + "个商品，有" + failedCount + "个商品不能修改（注意：只有“待上传新商品”才能修改出售方式）";
            _sellTypeView.InitView(message, items);
        }


        /// <summary>
        /// Raised after a successful save with the sell-type batch edit kind, once the view is
        /// closed.
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
    }
}
