/*
 * Drives batch editing of express shipping fees. BatchItem loads view entities for the item ids
 * and opens the view. The user then either sets one fixed fee or applies an operator and operand
 * to each item's current fee. Preview handlers write EditedValue and EditState into the entities
 * passed in and refresh the view. Save handlers ask for confirmation, validate the same way, call
 * the service Save, then close the view and raise SaveEnd. Whether a fee is in range is always
 * decided by the service's IsRightForShipFast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Text.RegularExpressions;
namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝运费批量修改
    /// </summary>
    internal class ShipFastTaobaoPresenter : CommonBasePresenter, IShipFastTaobaoPresenter
    {
        /// <summary>
        /// Both are set once in the constructor and shared by every handler.
        /// </summary>
        private IShipFastTaobaoService _shipFastTaobaoService;
        private IShipFastTaobaoView _shipFastTaobaoView;

        public ShipFastTaobaoPresenter(IShipFastTaobaoService shipFastTaobaoService, IShipFastTaobaoView shipFastTaobaoView)
        {
            this._shipFastTaobaoService = shipFastTaobaoService;
            base.RegisterService(this._shipFastTaobaoService);
            this._shipFastTaobaoView = shipFastTaobaoView;
            // The view gets a back-reference so its button and selection events can reach the
            // handlers below.
            this._shipFastTaobaoView.ShipFastTaobaoPresenter = this;
        }

        #region IShipFastTaobaoPresenter 成员
        /// <summary>
        /// 改变指定运费的选择状态时执行
        /// </summary>
        /// <param name="selectedValue"></param>
        public void OnShipFastChange(string selectedValue)
        {
            // A value that trims to "1" disables the view's controls. Any other value, including
            // null, enables them.
            if (selectedValue != null && selectedValue.Trim() == "1")
            {
                this._shipFastTaobaoView.SetControlsEnable(false);
            }
            else
            {
                this._shipFastTaobaoView.SetControlsEnable(true);
            }
        }
        /// <summary>
        /// 点击预览按钮时执行（运费指定为0.01-999,999之间的任一数值）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            // A whitespace-only fee counts as missing.
            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                this._shipFastTaobaoView.ShowError("请输入新的价格");
                return;
            }
            bool isRight = this._shipFastTaobaoService.IsRightForShipFast(newPrice);
            if (!isRight)
            {
                this._shipFastTaobaoView.ShowError("快递必须是0.01-999,999的数字；");
                return;
            }
            // Validation messages are shown even when the list is empty, because the list is
            // checked only afterwards.
            if (list == null || list.Count <= 0) { return; }
            foreach (var tmp in list)
            {
                // Every item gets the same fee and is marked Success; the entities are shared with
                // the view, which shows them after the refresh.
                tmp.EditedValue = newPrice;
                tmp.EditState = EditStateEnum.Success;
            }
            _shipFastTaobaoView.RrefreshList(list);
        }
        /// <summary>
        /// 点击预览按钮时执行（运费计算(选择加、减、乘、除任何一种运输并输入相应的价格)）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                this._shipFastTaobaoView.ShowError("请选择要计算的运算符");
                return;
            }
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                this._shipFastTaobaoView.ShowError("请输入价格公式");
                return;
            }
            // Accepts digits with an optional decimal part. "5" and "0.5" pass, while "-1", ".5",
            // "5." and "1,000" fail, so the operand is never negative.
            string rule = @"^\d+(?:\.\d+){0,1}$";
            if (!Regex.IsMatch(value, rule))
            {
                this._shipFastTaobaoView.ShowError("价格公式含有非数字字符");
                return;
            }
            // "0.00" passes the pattern but converts to 0 and is rejected here. This also keeps
            // the "/" case in GetNewPrice from dividing by zero.
            if (DataConvert.ToDouble(value) == 0)
            {
                this._shipFastTaobaoView.ShowError("价格公式不能为0");
                return;
            }
            string msg = string.Empty;
            // Despite its name, rightListCount counts failed items; msg is set only on the first
            // failure.
            int rightListCount = 0;
            double lastValue = 0.0d;
            foreach (var tmp in list)
            {
                // For example, a current fee of "10" with "*" and "1.5" gives 15, which is
                // converted back to a string for the range check.
                lastValue = this.GetNewPrice(express, value, tmp.CurrentValue);
                bool isRight = this._shipFastTaobaoService.IsRightForShipFast(DataConvert.ToString(lastValue));
                if (isRight)
                {
                    tmp.EditedValue = DataConvert.ToString(lastValue);
                    tmp.EditState = EditStateEnum.Success;
                }
                else
                {
                    if (rightListCount == 0)
                    {
                        msg = "快递必须是0.01-999,999的数字；";
                    }
                    // Failed items stay in the list with an empty edited value and Fail state, so
                    // the preview shows successes and failures together.
                    tmp.EditedValue = string.Empty;
                    tmp.EditState = EditStateEnum.Fail;

                    rightListCount++;
                }
            }
            // A single error message is shown, however many items failed.
            if (rightListCount > 0)
            {
                this._shipFastTaobaoView.ShowError(msg);
            }
            _shipFastTaobaoView.RrefreshList(list);
        }

        /// <summary>
        /// 点击重置按钮时执行
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0) { return; }
            foreach (var tmp in list)
            {
                tmp.EditedValue = string.Empty;
                tmp.EditState = EditStateEnum.None;
            }
            this._shipFastTaobaoView.RrefreshList(list);
            // Controls are reset only after the list has been cleared and refreshed.
            this._shipFastTaobaoView.SetControlsValue();
        }
        /// <summary>
        /// 点击保存按钮时执行（直接修改*）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            if (list == null || list.Count <= 0) { return; }
            // Confirmation comes before validation; any answer other than OK returns without a
            // message.
            var result = this._shipFastTaobaoView.ShowBesureMsgBox("您确定要批量修改快递邮费？");
            if (!result.Equals(System.Windows.Forms.DialogResult.OK)) { return; }
            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                this._shipFastTaobaoView.ShowMsgBox("请输入新的价格");
                this._shipFastTaobaoView.ShowError("请输入新的价格");
                return;
            }
            bool isRight = this._shipFastTaobaoService.IsRightForShipFast(newPrice);
            if (!isRight)
            {
                this._shipFastTaobaoView.ShowMsgBox("快递必须是0.01-999,999的数字；");
                this._shipFastTaobaoView.ShowError("快递必须是0.01-999,999的数字；");
                return;
            }
            // The fixed fee is sent as a double together with the whole list, and the view closes
            // right after the call.
            this._shipFastTaobaoService.Save(list, DataConvert.ToDouble(newPrice));
            this._shipFastTaobaoView.CloseView();
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_ShipFast_Taobao);
            }
        }
        /// <summary>
        /// 点击保存按钮时执行（运费计算）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (list == null || list.Count <= 0) { return; }
            var result = this._shipFastTaobaoView.ShowBesureMsgBox("您确定要批量修改快递邮费？");
            if (!result.Equals(System.Windows.Forms.DialogResult.OK)) { return; }

            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                this._shipFastTaobaoView.ShowError("请选择公式运算符");
                return;
            }
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                this._shipFastTaobaoView.ShowMsgBox("请输入价格公式");
                this._shipFastTaobaoView.ShowError("请输入价格公式");
                return;
            }
            string rule = @"^\d+(?:\.\d+){0,1}$";
            bool isNum = Regex.IsMatch(value, rule);
            if (!isNum)
            {
                this._shipFastTaobaoView.ShowMsgBox("价格公式含有非数字字符");
                this._shipFastTaobaoView.ShowError("价格公式含有非数字字符");
                return;
            }
            if (DataConvert.ToDouble(value) == 0)
            {
                this._shipFastTaobaoView.ShowMsgBox("价格公式不能为0");
                this._shipFastTaobaoView.ShowError("价格公式不能为0");
                return;
            }
            string msg = string.Empty;
            // Items are split so that only those passing the range check are saved.
            IList<BatchItemViewEntity> successList = new List<BatchItemViewEntity>();
            IList<BatchItemViewEntity> failList = new List<BatchItemViewEntity>();
            double lastValue = 0.0d;
            foreach (var tmp in list)
            {
                lastValue = this.GetNewPrice(express, value, tmp.CurrentValue);
                bool isRight = this._shipFastTaobaoService.IsRightForShipFast(DataConvert.ToString(lastValue));
                if (isRight)
                {
                    tmp.EditedValue = DataConvert.ToString(lastValue);
                    tmp.EditState = EditStateEnum.Success;
                    successList.Add(tmp);
                }
                else
                {
                    // msg is set only when the first failure is found.
                    if (failList == null || failList.Count <= 0)
                    {
                        msg = "快递必须是0.01-999,999的数字；";
                    }
                    tmp.EditedValue = string.Empty;
                    tmp.EditState = EditStateEnum.Fail;
                    failList.Add(tmp);
                }
            }
            // Successful items are saved before the user is asked about the failures, so choosing
            // to rework the failures does not undo these saves. Save is called even when no item
            // succeeded.
            this._shipFastTaobaoService.Save(successList);
            {
                if (failList != null && failList.Count > 0)
                {
                    // For example, 2 failures give "有2条商品修改失败：快递必须是0.01-999,999的数字；是否需要…".
                    string dlgStr = "有" + failList.Count + "条商品修改失败：" + msg + "是否需要重新修改这些商品的快递邮费？";
                    var dlgResult = this._shipFastTaobaoView.ShowChooseMsgBox(dlgStr);
                    // Yes keeps the view open, showing only the failed items, and does not raise
                    // SaveEnd. Any other answer falls through to close the view and raise SaveEnd.
                    if (dlgResult.Equals(System.Windows.Forms.DialogResult.Yes))
                    {
                        this._shipFastTaobaoView.ShowError(msg);
                        this._shipFastTaobaoView.RrefreshList(failList);
                        return;
                    }
                }
                this._shipFastTaobaoView.CloseView();
                if (this.SaveEnd != null)
                {
                    this.SaveEnd(BatchEditTypeEnum.BatchEdit_ShipFast_Taobao);
                }
            }
        }
        /// <summary>
        /// 点击取消按钮时执行；
        /// </summary>
        public void OnBtnCancelClick()
        {
            // Cancel closes the view without saving and without raising SaveEnd.
            this._shipFastTaobaoView.CloseView();
        }
        /// <summary>
        /// 预算运算公式值
        /// </summary>
        /// <param name="express"></param>
        /// <param name="value"></param>
        /// <param name="currentValue"></param>
        /// <returns></returns>
        private double GetNewPrice(string express, string value, string currentValue)
        {
            // An operator that is not one of the four yields 0.0, which callers still pass to
            // IsRightForShipFast like any other result. With "-", a current fee of 8 and an
            // operand of 10 give -2.
            double lastValue = 0.0d;
            switch (express.Trim())
            {
                case "+":
                    lastValue = DataConvert.ToDouble(currentValue) + DataConvert.ToDouble(value);
                    break;
                case "-":
                    lastValue = DataConvert.ToDouble(currentValue) - DataConvert.ToDouble(value);
                    break;
                case "*":
                    lastValue = DataConvert.ToDouble(currentValue) * DataConvert.ToDouble(value);
                    break;
                case "/":
                    // The divisor is nonzero here because both callers reject a zero operand
                    // before looping.
                    lastValue = DataConvert.ToDouble(currentValue) / DataConvert.ToDouble(value);
                    break;
                default:
                    lastValue = 0.0d;
                    break;
            }
            return lastValue;
        }
        #endregion

        #region IBatchItemPresenter 成员
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            // This is the entry point that opens the editor. A null or empty id list, or no
            // entities for it, returns without initialising the view.
            if (itemIds == null || itemIds.Count <= 0) { return; }
            IList<BatchItemViewEntity> list = this._shipFastTaobaoService.GetViewEntityList(itemIds);
            if (list == null || list.Count <= 0) { return; }
            this._shipFastTaobaoView.RrefreshList(list);
            // The header text includes the loaded count; 5 items give "您当前批量修改5个商品".
            this._shipFastTaobaoView.InitView("您当前批量修改" + list.Count + "个商品");
        }
        /// <summary>
        /// Raised only after a save has closed the view, never on cancel.
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
        #endregion
    }
}
