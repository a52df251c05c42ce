/*
 * Drives the batch edit dialog for the surface-mail ("平邮") fee across many items. BatchItem fills
 * the view from the service. The preview methods set each item's EditedValue and EditState without
 * saving. The save methods ask the user to confirm, validate the input, persist through the
 * service, close the view and raise SaveEnd. There are two input modes: a fixed fee entered
 * directly, or a formula of an operator and a number that GetNewPrice applies to each item's
 * CurrentValue, with every resulting fee checked by the service's IsRightForShipSlow.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IPresenter;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    internal class ShipSlowPaipaiPresenter : CommonBasePresenter, IShipSlowPaipaiPresenter
    {
        IShipSlowPaipaiService _shipSlowPaipaiService;
        IShipSlowPaipaiView _shipSlowPaipaiView;

        /// <summary>
        /// The service is registered with the base presenter, and the view is handed this presenter
        /// through its ShipSlowPaipaiPresenter property.
        /// </summary>
        public ShipSlowPaipaiPresenter(IShipSlowPaipaiService shipSlowPaipaiService, IShipSlowPaipaiView shipSlowPaipaiView)
        {
            _shipSlowPaipaiService = shipSlowPaipaiService;
            this.RegisterService(_shipSlowPaipaiService);
            _shipSlowPaipaiView = shipSlowPaipaiView;
            _shipSlowPaipaiView.ShipSlowPaipaiPresenter = this;
        }


        /// <summary>
        /// 快递改变事件
        /// </summary>
        /// <param name="selectedValue"></param>
        public void OnShipSlowChange(string selectedValue)
        {
            // Only "1", after trimming, disables the view's controls. Null, empty or any other
            // value enables them.
            switch (selectedValue == null ? string.Empty : selectedValue.Trim())
            {
                case "1":
                    _shipSlowPaipaiView.SetControlsEnable(false);
                    break;
                default:
                    _shipSlowPaipaiView.SetControlsEnable(true);
                    break;
            }
        }

        /// <summary>
        /// 预览按钮事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            // The fee is validated before the list is checked, so an invalid fee is reported even
            // when there are no items.
            if (string.IsNullOrEmpty(newPrice))
            {
                _shipSlowPaipaiView.ShowError("请输入新的价格");
                return;
            }
            else
            {
                if (!_shipSlowPaipaiService.IsRightForShipSlow(newPrice))
                {
                    _shipSlowPaipaiView.ShowError("平邮必须是0.01-999,999的数字；");
                    return;
                }
            }

            if (list == null || list.Count <= 0)
                return;
            foreach (BatchItemViewEntity bie in list)
            {
                // Every item gets the same fee and is marked Success. Nothing is saved here.
                bie.EditedValue = newPrice;
                bie.EditState = EditStateEnum.Success;
            }
            _shipSlowPaipaiView.RrefreshList(list);
        }

        /// <summary>
        /// 预览按钮事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (string.IsNullOrEmpty(express))
            {
                _shipSlowPaipaiView.ShowError("请选择要计算的运算符");
                return;
            }


            if (string.IsNullOrEmpty(value))
            {
                _shipSlowPaipaiView.ShowError("请输入价格公式");
                return;
            }
            else
            {
                // The pattern accepts digits with at most one decimal part, such as "12" or "3.5".
                // It rejects signs, a leading dot and spaces.
                string pattern = @"^\d+(?:\.\d+){0,1}$";
                if (!Regex.IsMatch(value, pattern))
                {
                    _shipSlowPaipaiView.ShowError("价格公式含有非数字字符");
                    return;
                }
                // Values like "0" or "0.00" pass the pattern but are rejected here, so the "/"
                // operator never divides by a zero formula value.
                if (DataConvert.ToDouble(value) == 0.0)
                {
                    _shipSlowPaipaiView.ShowError("价格公式不能为0");
                    return;
                }
            }

            string errInfo = string.Empty;
            int errCount = 0;
            double newPrice = 0.0;


            // Each item is computed from its own CurrentValue; for example, CurrentValue "10" with
            // "*" and "1.5" gives 15. Items whose result the service rejects are cleared and
            // marked Fail. Only one error message is shown, however many items fail.
            foreach (BatchItemViewEntity bie in list)
            {
                newPrice = GetNewPrice(express, value, bie.CurrentValue);
                if (_shipSlowPaipaiService.IsRightForShipSlow(DataConvert.ToString(newPrice)))
                {
                    bie.EditedValue = DataConvert.ToString(newPrice);
                    bie.EditState = EditStateEnum.Success;
                }
                else
                {
                    if (errCount == 0)
                    {
                        errInfo = "平邮必须是0.01-999,999的数字；";
                    }
                    bie.EditedValue = string.Empty;
                    bie.EditState = EditStateEnum.Fail;
                    errCount++;
                }
            }

            if (errCount > 0)
                _shipSlowPaipaiView.ShowError(errInfo);

            _shipSlowPaipaiView.RrefreshList(list);
        }


        /// <summary>
        /// 重置按钮事件
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
                return;
            foreach (BatchItemViewEntity bie in list)
            {
                // Clearing EditedValue and setting EditState to None undoes any preview before the
                // list is redrawn.
                bie.EditedValue = string.Empty;
                bie.EditState = EditStateEnum.None;
            }
            _shipSlowPaipaiView.RrefreshList(list);
            _shipSlowPaipaiView.SetControlsValue();
        }


        /// <summary>
        /// Raised with BatchEdit_ShipSlow_Paipai after a save has closed the view. It is skipped
        /// when there is no subscriber.
        /// </summary>
        public event SaveEndEventHandle SaveEnd;

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            if (list == null || list.Count <= 0)
                return;
            // The user must confirm with OK before any validation runs, so cancelling also skips
            // the checks.
            DialogResult result = _shipSlowPaipaiView.ShowBesureMsgBox("您确定要批量修改平邮邮费？");
            if (!result.Equals(DialogResult.OK))
            {
                return;
            }


            // A fee of only whitespace counts as empty. Errors here go both to a message box and
            // to the view's error display.
            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                _shipSlowPaipaiView.ShowMsgBox("请输入新的价格");
                _shipSlowPaipaiView.ShowError("请输入新的价格");
                return;
            }
            else
            {
                if (!_shipSlowPaipaiService.IsRightForShipSlow(newPrice))
                {
                    _shipSlowPaipaiView.ShowMsgBox("平邮必须是0.01-999,999的数字；");
                    _shipSlowPaipaiView.ShowError("平邮必须是0.01-999,999的数字；");
                    return;
                }
            }
            // The whole list is saved with the single fee converted to double. The view then
            // closes before SaveEnd fires.
            _shipSlowPaipaiService.Save(list, DataConvert.ToDouble(newPrice));
            _shipSlowPaipaiView.CloseView();
            if (SaveEnd != null)
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShipSlow_Paipai);
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (list == null || list.Count <= 0)
                return;
            DialogResult result = _shipSlowPaipaiView.ShowBesureMsgBox("您确定要批量修改平邮邮费？");
            if (!result.Equals(DialogResult.OK))
            {
                return;
            }

            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                _shipSlowPaipaiView.ShowError("请选择公式运算符");
                return;
            }

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _shipSlowPaipaiView.ShowMsgBox("请输入价格公式");
                _shipSlowPaipaiView.ShowError("请输入价格公式");
                return;
            }
            else
            {
                string pattern = @"^\d+(?:\.\d+){0,1}$";
                if (!Regex.IsMatch(value, pattern))
                {
                    _shipSlowPaipaiView.ShowMsgBox("价格公式含有非数字字符");
                    _shipSlowPaipaiView.ShowError("价格公式含有非数字字符");
                    return;
                }
                if (DataConvert.ToDouble(value) == 0.0)
                {
                    _shipSlowPaipaiView.ShowMsgBox("价格公式不能为0");
                    _shipSlowPaipaiView.ShowError("价格公式不能为0");
                    return;
                }
            }

            string errInfo = string.Empty;
            // Results are split by the service check so that valid items are saved even when
            // others fail.
            IList<BatchItemViewEntity> editSuccessList = new List<BatchItemViewEntity>();
            IList<BatchItemViewEntity> editFailList = new List<BatchItemViewEntity>();
            double newPrice = 0.0;
            foreach (BatchItemViewEntity bie in list)
            {
                newPrice = GetNewPrice(express, value, bie.CurrentValue);
                if (_shipSlowPaipaiService.IsRightForShipSlow(DataConvert.ToString(newPrice)))
                {
                    bie.EditedValue = DataConvert.ToString(newPrice);
                    bie.EditState = EditStateEnum.Success;
                    editSuccessList.Add(bie);
                }
                else
                {
                    if (editFailList == null || editFailList.Count <= 0)
                    {
                        errInfo = "平邮必须是0.01-999,999的数字；";
                    }
                    bie.EditedValue = string.Empty;
                    bie.EditState = EditStateEnum.Fail;
                    editFailList.Add(bie);
                }
            }

            // Valid items are saved before the user is asked about the failures, so they stay
            // saved whatever the answer.
            _shipSlowPaipaiService.Save(editSuccessList);

            if (editFailList != null && editFailList.Count > 0)
            {
                // With 3 failures, for example, the message starts with "有3条商品修改失败：", followed by
                // the error text and the question.
                string errMsg = "有" + editFailList.Count + "条商品修改失败：" + errInfo + "是否需要重新修改这些商品的平邮邮费？";
                DialogResult msg = _shipSlowPaipaiView.ShowChooseMsgBox(errMsg);
                // Yes keeps the dialog open, shows only the failed items and does not raise
                // SaveEnd. No, or having no failures at all, closes the view and raises SaveEnd.
                if (msg.Equals(DialogResult.Yes))
                {
                    _shipSlowPaipaiView.ShowError(errInfo);
                    _shipSlowPaipaiView.RrefreshList(editFailList);
                    return;
                }
            }


            _shipSlowPaipaiView.CloseView();
            if (SaveEnd != null)
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShipSlow_Paipai);
        }

        /// <summary>
        /// Closes the view without saving and without raising SaveEnd.
        /// </summary>
        public void OnBtnCancelClick()
        {
            _shipSlowPaipaiView.CloseView();
        }

        /// <summary>
        /// 从主界面的批量修改按钮过来
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
                return;
            // An empty id list or an empty service result leaves the view untouched.
            IList<BatchItemViewEntity> list = _shipSlowPaipaiService.GetViewEntityList(itemIds);
            if (list == null || list.Count <= 0)
                return;

            _shipSlowPaipaiView.RrefreshList(list);
            // The header includes the item count; for example, 4 items give "您当前批量修改4个商品".
            _shipSlowPaipaiView.InitView("您当前批量修改" + list.Count + "个商品");

        }

        /// <summary>
        /// The trimmed operator is applied as CurrentValue op value. For example, "10" "/" "4"
        /// gives 2.5 and "8" "-" "10" gives -2. Any other operator gives 0.0. The result is not
        /// range-checked here; callers pass it to IsRightForShipSlow.
        /// </summary>
        private double GetNewPrice(string express, string value, string currentValue)
        {
            double newPrice = 0.0;
            switch (express.Trim())
            {
                case "+":
                    newPrice = DataConvert.ToDouble(currentValue) + DataConvert.ToDouble(value);
                    break;
                case "-":
                    newPrice = DataConvert.ToDouble(currentValue) - DataConvert.ToDouble(value);
                    break;
                case "*":
                    newPrice = DataConvert.ToDouble(currentValue) * DataConvert.ToDouble(value);
                    break;
                case "/":
                    newPrice = DataConvert.ToDouble(currentValue) / DataConvert.ToDouble(value);
                    break;
                default:
                    newPrice = 0.0;
                    break;
            }
            return newPrice;
        }
    }
}
