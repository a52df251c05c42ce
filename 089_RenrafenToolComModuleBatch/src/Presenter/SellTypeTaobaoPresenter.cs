/*
 * Drives the Taobao batch sell-type edit dialog. BatchItem loads the editable items and the
 * sell-type choices into the view. The change, preview and reset handlers validate the input and
 * rewrite each row's EditedValue. The save handler asks for confirmation, validates again, hands
 * the rows to the service, closes the view and raises SaveEnd. The constructor gives the view a
 * back-reference to this presenter, so the view's events reach these handlers.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
  /// <summary>
    /// Presenter-批量修改淘宝宝贝出售方式-视图关联逻辑
    /// </summary>
    internal class SellTypeTaobaoPresenter : CommonBasePresenter, ISellTypeTaobaoPresenter
    {
        /// <summary>
        /// Loads the editable rows and performs the save. It is registered with the base presenter
        /// in the constructor.
        /// </summary>
        private ISellTypeTaobaoService _sellTypeTaobaoService;
        private ISellTypeTaobaoView _sellTypeView;

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="sellTypeTaobaoService"></param>
        /// <param name="sellTypeView"></param>
        public SellTypeTaobaoPresenter(ISellTypeTaobaoService sellTypeTaobaoService, ISellTypeTaobaoView sellTypeView)
        {
            // Registering the service with the base class and setting the view's presenter
            // property must happen before the view calls any handler.
            _sellTypeTaobaoService = sellTypeTaobaoService;
            RegisterService(_sellTypeTaobaoService);
            _sellTypeView = sellTypeView;
            _sellTypeView.SellTypeTaobaoPresenter = this;
        }

        /// <summary>
        /// 当售方式下拉列表选择改变时触发
        /// </summary>
        /// <param name="name"></param>
        public void OnSellTypeChange(string name)
        {
            // An empty selection reports both as a message box and as an inline error, and leaves
            // the price-rise input as it was.
            if (string.IsNullOrEmpty(name))
            {
                _sellTypeView.ShowMsgBox("请选择出售方式");
                _sellTypeView.ShowError("请选择出售方式");
                return;
            }
            // Any name containing "一口价" (fixed price) disables the price-rise input, and every
            // other sell type enables it.
            if (name.IndexOf("一口价") >= 0)
            {
                _sellTypeView.SetPriceRiceEnable(false);
            }
            else
            {
                _sellTypeView.SetPriceRiceEnable(true);
            }
        }

        /// <summary>
        /// 预览商品修改后效果
        /// </summary>
        /// <param name="list">商品列表</param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name, string priceRise)
        {
            // Clears the previous inline error first, so a passing preview leaves no stale
            // message.
            _sellTypeView.ShowError(string.Empty);
            if (list == null || list.Count <= 0)
            {
                return;
            }
            string strInfo = string.Empty;
            // Validation example: name "拍卖" with priceRise "5" passes; "abc" fails the pattern;
            // "-2" and "0" match the pattern but fail the greater-than-zero check.
            if (string.IsNullOrEmpty(name))
            {
                strInfo = "请填写加价幅度";
            }
            else if (name.IndexOf("一口价") < 0 && string.IsNullOrEmpty(priceRise))
            {
                strInfo = "请填写加价幅度";
            }
            else if (name.IndexOf("一口价") < 0 && !string.IsNullOrEmpty(priceRise))
            {
                // Allows an optional minus sign, digits and at most one decimal point, so negative
                // values reach the numeric check below.
                string str = @"^\-?[0-9]*\.?[0-9]*$";
                if (!Regex.IsMatch(priceRise.Trim(), str))
                {
                    strInfo = "商品数量中包含非数字字符";
                }
                else if (DataConvert.ToDouble(priceRise.Trim()) <= 0.00)
                {
                    strInfo = "加价幅度必须为大于0的整数";
                }
            }
            if (!string.IsNullOrEmpty(strInfo))
            {
                _sellTypeView.ShowError(strInfo);
                return;
            }
            // The preview shows the chosen sell-type name as the edited value on every row. The
            // price rise itself is not shown.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].EditedValue = name;
            }
            _sellTypeView.RrefreshList(list);

        }

        /// <summary>
        /// 重置商品列表
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Clears every row's edited value and resets the combo box so the dialog returns to
            // its loaded state.
            foreach (BatchItemViewEntity itemView in list)
            {
                itemView.EditedValue = string.Empty;
            }
            _sellTypeView.RrefreshList(list);
            _sellTypeView.SetComboxValue();
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name, string value, string priceRise)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Confirmation comes before validation. Cancelling returns without touching the rows
            // or the view.
            DialogResult dr = _sellTypeView.ShowBesureMsgBox("您确定要批量修改出售方式？");
            if (!dr.Equals(DialogResult.OK))
            {
                return;
            }
            string strInfo = string.Empty;
            if (string.IsNullOrEmpty(name))
            {
                strInfo = "请填写加价幅度";
            }
            else if (name.IndexOf("一口价") < 0 && string.IsNullOrEmpty(priceRise))
            {
                strInfo = "请填写加价幅度";
            }
            else if (!name.Equals("一口价") && !string.IsNullOrEmpty(priceRise))
            {
                string str = @"^\-?[0-9]*\.?[0-9]*$";
                if (!Regex.IsMatch(priceRise.Trim(), str))
                {
                    strInfo = "商品数量中包含非数字字符";
                }
                else if (DataConvert.ToDouble(priceRise) <= 0.00)
                {
                    strInfo = "加价幅度必须为大于0的整数";
                }
            }
            if (!string.IsNullOrEmpty(strInfo))
            {
                _sellTypeView.ShowMsgBox(strInfo);
                _sellTypeView.ShowError(strInfo);
                return;
            }
            // The service receives the rows, the selected value and name, and the parsed price
            // rise. After that the view closes and SaveEnd subscribers are told which batch edit
            // type finished.
            _sellTypeTaobaoService.Save(list, value, name, DataConvert.ToDouble(priceRise.Trim()));
            _sellTypeView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_SellType_Taobao);
            }
        }

        /// <summary>
        /// 界面退出
        /// </summary>
        public void OnBtnCancelClick()
        {
            _sellTypeView.CloseView();
        }

        /// <summary>
        /// 批量修改商品信息
        /// </summary>
        /// <param name="itemIds"></param>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            // The service can return fewer rows than the ids requested, and only those rows are
            // shown and counted.
            IList<BatchItemViewEntity> sourceViewEntityList = _sellTypeTaobaoService.GetViewEntityList(itemIds);
            if (sourceViewEntityList == null || sourceViewEntityList.Count <= 0)
            {
                return;
            }
            _sellTypeView.RrefreshList(sourceViewEntityList);
            // The sell-type choices come from enum items under code "cslx" for Batch_Taobao. If
            // there are none, the rows stay listed but InitView is never called.
            IList<Sys_sysEnumItem> list = ToolServer.BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Taobao), "cslx");
            if (list == null || list.Count <= 0)
            {
                return;
            }
            int itemCount = sourceViewEntityList.Count;
            // Example: 10 ids requested and 7 rows returned gives "修改7个商品，有3个商品不能修改".
            int noItemCount = itemIds.Count - itemCount;
            string strInfo = "您当前批量修改" +
                 itemCount + "个商品，有" + noItemCount + "个商品不能修改（注意：只有“待上传新商品”才能修改出售方式）";
            _sellTypeView.InitView(strInfo, list);
        }

        /// <summary>
        /// 保存完成事件
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
    }
}
