/*
 * Drives the batch edit of express postage for Paipai items between a view and a service.
 * BatchItem fills the view with the selected items. The user either types one fixed price, or
 * picks an operator and a number to apply to each item's current value, then previews the result
 * in the list and saves. Every input is validated before any save. The service writes the values,
 * and on success the view closes and SaveEnd reports which batch edit finished. Reset clears
 * previewed values, and Cancel closes the view without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量修改拍拍快递邮费的Presenter层实现
    /// 
    /// 方法摘要：
    /// 
    /// public    OnShipFastChange(string selectedValue)    当快递方式的选择改变时
    /// public    OnBtnPreviewClick(IList{BatchItemViewEntity} list, string newPrice)    预览按钮点击事件
    /// public    OnBtnPreviewClick(IList{BatchItemViewEntity} list, string express, string value)    预览按钮点击事件
    /// public    OnBtnResetClick(IList{BatchItemViewEntity} list)    按钮重置按钮点击事件
    /// public    OnBtnSaveClick(IList{BatchItemViewEntity} list, string newPrice)    保存按钮点击事件
    /// public    OnBtnSaveClick(IList{BatchItemViewEntity} list, string express, string value)    保存按钮点击事件
    /// public    OnBtnCancelClick()    取消按钮点击事件
    /// </summary>
    internal class ShipFastPaipaiPresenter : CommonBasePresenter, IShipFastPaipaiPresenter
    {
        #region 变量声明

        private IService.IShipFastPaipaiService _shipFastPaipaiService;
        private IView.IShipFastPaipaiView _shipFastPaipaiView;

        #endregion

        #region 构造函数

        /// <summary>
        /// Registers the service with the base presenter and gives the view a back-reference so the
        /// view's events can reach this presenter; the view must not be null.
        /// </summary>
        public ShipFastPaipaiPresenter(IService.IShipFastPaipaiService shipFastPaipaiService,
            IView.IShipFastPaipaiView shipFastPaipaiView)
        {
            _shipFastPaipaiService = shipFastPaipaiService;
            this.RegisterService(_shipFastPaipaiService);

            _shipFastPaipaiView = shipFastPaipaiView;
            _shipFastPaipaiView.ShipFastPaipaiPresenter = this;
        }

        #endregion

        #region IShipFastPaipaiPresenter 成员
        /// <summary>
        /// 当快递方式的选择改变时
        /// </summary>
        /// <param name="selectedValue"></param>
        public void OnShipFastChange(string selectedValue)
        {
            // The value "1", after trimming spaces, is the free-shipping choice and turns the
            // price controls off; any other value, or null, turns them back on.
            if (selectedValue != null && selectedValue.Trim() == "1")//如果是包邮
            {
                _shipFastPaipaiView.SetControlsEnable(false);
            }
            else//不是包邮
            {
                _shipFastPaipaiView.SetControlsEnable(true);
            }
        }

        /// <summary>
        /// 预览按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            // Checks run in this order: empty text, then the service's format check, and only then
            // an empty list. A bad price is therefore reported even when no items are shown.
            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                _shipFastPaipaiView.ShowError("请输入新的价格");
                return;
            }

            bool isRight = _shipFastPaipaiService.IsRightForShipFast(newPrice);
            if (!isRight)
            {
                _shipFastPaipaiView.ShowError("快递必须是0.01-999,999的数字；");
                return;
            }

            if (list == null || list.Count <= 0)
            {
                return;
            }

            // Every item gets the same typed text as its edited value. Nothing is saved here; the
            // list is only redrawn.
            foreach (BatchItemViewEntity item in list)
            {
                item.EditedValue = newPrice;
                item.EditState = EditStateEnum.Success;
            }

            _shipFastPaipaiView.RrefreshList(list);
        }

        /// <summary>
        /// 预览按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            // The operator and the number are checked before any item is touched; the first check
            // that fails shows its message and stops.
            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                _shipFastPaipaiView.ShowError("请选择要计算的运算符");
                return;
            }

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _shipFastPaipaiView.ShowError("请输入价格公式");
                return;
            }

            // Accepts digits with an optional decimal part, so "5" and "2.5" pass while "-1",
            // ".5", "1." and "1,000" are rejected. A sign is never allowed; subtraction comes from
            // the operator instead.
            string regex = @"^\d+(?:\.\d+){0,1}$";
            if (!Regex.IsMatch(value, regex))
            {
                _shipFastPaipaiView.ShowError("价格公式含有非数字字符");
                return;
            }
            // Zero is refused, which also keeps the "/" case in GetNewPrice from dividing by zero.
            // "0.00" passes the pattern but is caught here.
            if (DataConvert.ToDouble(value) == 0)
            {
                _shipFastPaipaiView.ShowError("价格公式不能为0");
                return;
            }

            string newPriceError = string.Empty;
            int newPriceErrorCount = 0;
            double newPrice = 0;

            foreach (BatchItemViewEntity item in list)
            {
                // Each item's result is computed from its own current value. For example, current
                // 10 with "*" and "1.5" gives 15, and current 5 with "-" and "8" gives -3. The
                // number is turned back into text and judged by the service's IsRightForShipFast.
                newPrice = GetNewPrice(express, value, item.CurrentValue);
                if (_shipFastPaipaiService.IsRightForShipFast(DataConvert.ToString(newPrice)))
                {
                    item.EditedValue = DataConvert.ToString(newPrice);
                    item.EditState = EditStateEnum.Success;
                }
                else
                {
                    // The message is set only on the first failure and later failures just add to
                    // the count, so the view shows one error however many items failed.
                    if (newPriceErrorCount == 0)
                    {
                        newPriceError = "快递必须是0.01-999,999的数字；";
                    }
                    // Rejected items keep an empty edited value and the Fail state, so the
                    // refreshed list shows which ones could not be changed.
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.Fail;
                    ++newPriceErrorCount;
                }
            }

            if (newPriceErrorCount > 0)
            {
                _shipFastPaipaiView.ShowError(newPriceError);
            }
            _shipFastPaipaiView.RrefreshList(list);
        }

        /// <summary>
        /// 按钮重置按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            // Returns every item to its unedited state, then resets the input controls through
            // SetControlsValue.
            foreach (BatchItemViewEntity item in list)
            {
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }

            _shipFastPaipaiView.RrefreshList(list);
            _shipFastPaipaiView.SetControlsValue();
        }

        /// <summary>
        /// 保存按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            // Confirmation comes before validation, so the user is asked first and an invalid
            // price is reported only after they agree.
            DialogResult re= _shipFastPaipaiView.ShowBesureMsgBox("您确定要批量修改快递邮费？");
            if (!re.Equals(DialogResult.OK))
            {
                return;
            }

            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                _shipFastPaipaiView.ShowMsgBox("请输入新的价格");
                _shipFastPaipaiView.ShowError("请输入新的价格");
                return;
            }

            bool isRight = _shipFastPaipaiService.IsRightForShipFast(newPrice);
            if (!isRight)
            {
                _shipFastPaipaiView.ShowMsgBox("快递必须是0.01-999,999的数字；");
                _shipFastPaipaiView.ShowError("快递必须是0.01-999,999的数字；");
                return;
            }

            // The price is parsed to a double and handed to the service together with the whole
            // list. The view closes only after the save call returns, so an exception from Save
            // leaves it open.
            _shipFastPaipaiService.Save(list, DataConvert.ToDouble(newPrice));
            _shipFastPaipaiView.CloseView();

            // SaveEnd is raised only after a successful save, carrying the batch edit type so
            // subscribers know which edit finished.
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShipFast_Paipai);
            }
        }

        /// <summary>
        /// 保存按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            DialogResult re = _shipFastPaipaiView.ShowBesureMsgBox("您确定要批量修改快递邮费？");
            if (!re.Equals(DialogResult.OK))
            {
                return;
            }

            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                _shipFastPaipaiView.ShowError("请选择公式运算符");
                return;
            }

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _shipFastPaipaiView.ShowMsgBox("请输入价格公式");
                _shipFastPaipaiView.ShowError("请输入价格公式");
                return;
            }

            // Uses the same number pattern and zero check as the formula preview, here showing a
            // message box as well as the inline error.
            string regex = @"^\d+(?:\.\d+){0,1}$";
            if (!Regex.IsMatch(value, regex))
            {
                _shipFastPaipaiView.ShowMsgBox("价格公式含有非数字字符");
                _shipFastPaipaiView.ShowError("价格公式含有非数字字符");
                return;
            }
            if (DataConvert.ToDouble(value) == 0)
            {
                _shipFastPaipaiView.ShowMsgBox("价格公式不能为0");
                _shipFastPaipaiView.ShowError("价格公式不能为0");
                return;
            }

            string newPriceError = string.Empty;
            IList<BatchItemViewEntity> rightNewPriceList = new List<BatchItemViewEntity>();
            IList<BatchItemViewEntity> wrongNewPriceList = new List<BatchItemViewEntity>();
            double newPrice = 0;
            // Items are split into two groups: those whose computed price passes the service
            // check, which are saved, and those that fail, which are kept for a retry prompt.
            foreach (BatchItemViewEntity item in list)
            {
                newPrice = GetNewPrice(express, value, item.CurrentValue);
                if (_shipFastPaipaiService.IsRightForShipFast(DataConvert.ToString(newPrice)))
                {
                    item.EditedValue = DataConvert.ToString(newPrice);
                    item.EditState = EditStateEnum.Success;
                    rightNewPriceList.Add(item);
                }
                else
                {
                    if (wrongNewPriceList == null || wrongNewPriceList.Count <= 0)
                    {
                        newPriceError = "快递必须是0.01-999,999的数字；";                      
                    }
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.Fail;
                    wrongNewPriceList.Add(item);
                }
            }

            // Valid items are written before the user is asked about the failed ones, so they stay
            // saved whatever the answer.
            _shipFastPaipaiService.Save(rightNewPriceList);

            if (wrongNewPriceList != null && wrongNewPriceList.Count > 0)
            {
                // For example, with 3 failures the prompt says 3 items failed, followed by the
                // range message and a question about editing them again.
                string message = "有" + wrongNewPriceList.Count + "条商品修改失败："
                    + newPriceError + "是否需要重新修改这些商品的快递邮费？";
                DialogResult dialogResult = _shipFastPaipaiView.ShowChooseMsgBox(message);
                // Yes keeps the view open with only the failed items listed and returns without
                // raising SaveEnd, even though the valid items were already saved. Any other
                // answer closes the view and raises SaveEnd.
                if (dialogResult.Equals(DialogResult.Yes))
                {
                    _shipFastPaipaiView.ShowError(newPriceError);
                    _shipFastPaipaiView.RrefreshList(wrongNewPriceList);
                    return;
                }
            }

            _shipFastPaipaiView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShipFast_Paipai);
            }
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        public void OnBtnCancelClick()
        {
            _shipFastPaipaiView.CloseView();
        }

        #endregion

        #region IShipFastPaipaiPresenter 成员


        /// <summary>
        /// Loads view rows for the chosen ids through the service and shows them under a heading
        /// that carries the count; for example, 4 rows give the text for 4 items. With no ids or no
        /// rows, the view is left untouched.
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            IList<BatchItemViewEntity> list = _shipFastPaipaiService.GetViewEntityList(itemIds);
            if (list == null || list.Count <= 0)
            {
                return;
            }

            _shipFastPaipaiView.RrefreshList(list);
            _shipFastPaipaiView.InitView("您当前批量修改" + list.Count + "个商品");

        }

        /// <summary>
        /// Raised after a save completes and the view closes, carrying BatchEdit_ShipFast_Paipai.
        /// </summary>
        public event SaveEndEventHandle SaveEnd;

        #endregion

        #region private method

        /// <summary>
        /// 根据新值计算公式，判断运算符，返回新值
        /// </summary>
        /// <param name="express"></param>
        /// <param name="value"></param>
        /// <param name="currentValue"></param>
        /// <returns></returns>
        private double GetNewPrice(string express, string value, string currentValue)
        {
            double result = 0;

            switch (express.Trim())
            {
                case "+":
                    result = DataConvert.ToDouble(currentValue) + DataConvert.ToDouble(value);
                    break;
                case "-":
                    result = DataConvert.ToDouble(currentValue) - DataConvert.ToDouble(value);
                    break;
                case "*":
                    result = DataConvert.ToDouble(currentValue) * DataConvert.ToDouble(value);
                    break;
                case "/":
                    result = DataConvert.ToDouble(currentValue) / DataConvert.ToDouble(value);
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        #endregion
    }
}
