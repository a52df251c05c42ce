/*
 * Drives the batch EMS postage editing screen for Taobao items. BatchItem loads items through the
 * service and fills the view. The preview handlers write computed values into each item's
 * EditedValue and EditState and refresh the list. The save handlers validate the input, ask for
 * confirmation, persist through the service, close the view and raise SaveEnd. A value can be a
 * fixed price or a formula, where GetNewPrice applies +, -, * or / to each item's current value.
 * Every candidate value is checked with the service's IsRightForShipEMS. The view and presenter
 * hold references to each other, because the constructor assigns itself to the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量修改--->EMS邮费淘宝Presenter
    /// </summary>
    internal class ShipEMSTaobaoPresenter : CommonBasePresenter, IShipEMSTaobaoPresenter
    {
        //定义批量修改--->EMS邮费淘宝业务层接口变量
        private IShipEMSTaobaoService _shipEMSTaobaoService;
        //定义批量修改--->EMS邮费淘宝View层的接口变量
        private IShipEMSTaobaoView _shipEMSTaobaoView;

        /// <summary>
        /// 构造方法，初始化时，设置Service的接口
        /// </summary>
        /// <param name="shipEMSTaobaoService"></param>
        /// <param name="shipEMSTaobaoView"></param>
        public ShipEMSTaobaoPresenter(IShipEMSTaobaoService shipEMSTaobaoService, IShipEMSTaobaoView shipEMSTaobaoView)
        {
            // The service is registered with the base presenter as well as stored, so the base
            // class also holds a reference to it.
            _shipEMSTaobaoService = shipEMSTaobaoService;
            RegisterService(_shipEMSTaobaoService);

            _shipEMSTaobaoView = shipEMSTaobaoView;
            // The presenter assigns itself to the view here, which lets the view route its button
            // events back to the handlers below.
            _shipEMSTaobaoView.ShipEMSTaobaoPresenter = this;
        }

        /// <summary>
        /// 动态加载有无EMS选项发生变化时，动态改变其他可选控件的状态
        /// </summary>
        /// <param name="selectedValue"></param>
        public void OnShipEMSChange(string selectedValue)
        {
            // Only the text "1" after trimming disables the other controls. Null, empty or any
            // other value enables them, so for example " 1 " disables them and "0" enables them.
            if (selectedValue != null && selectedValue.Trim() == "1")
            {
                _shipEMSTaobaoView.SetControlsEnable(false);
            }
            else
            {
                _shipEMSTaobaoView.SetControlsEnable(true);
            }
        }

        /// <summary>
        /// 非公式预览按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            // Whitespace-only input counts as empty here, because the trimmed text is tested too.
            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                _shipEMSTaobaoView.ShowError("请输入新的价格");
                return;
            }

            // The price is validated before the list is checked, so an invalid price shows an
            // error even when no items are selected.
            bool isRightForShipEMSTaobao = _shipEMSTaobaoService.IsRightForShipEMS(newPrice);
            if (!isRightForShipEMSTaobao)
            {
                _shipEMSTaobaoView.ShowError("EMS必须是0.01-999,999的数字；");
                return;
            }

            if (list == null || list.Count <= 0)
            {
                return;
            }

            // Every item gets the same text and is marked Success. No per-item check is needed
            // because the single value has already passed validation.
            foreach (BatchItemViewEntity item in list)
            {
                item.EditedValue = newPrice;
                item.EditState = EditStateEnum.Success;
            }

            _shipEMSTaobaoView.RrefreshList(list);
        }

        /// <summary>
        /// 公式预览按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                _shipEMSTaobaoView.ShowError("请选择要计算的运算符");
                return;
            }

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _shipEMSTaobaoView.ShowError("请输入价格公式");
                return;
            }

            // The pattern accepts digits with at most one fractional part, for example "12" or
            // "1.5". It rejects "-1", ".5", "1." and any text with spaces, so a negative operand
            // is only possible through the "-" operator.
            string patter = @"^\d+(?:\.\d+){0,1}$";
            if (!Regex.IsMatch(value, patter))
            {
                _shipEMSTaobaoView.ShowError("价格公式含有非数字字符");
                return;
            }

            // A zero operand is rejected, which also keeps the "/" operator from dividing by zero.
            // For example, "0.0" passes the pattern but is stopped here.
            if (DataConvert.ToDouble(value) == 0)
            {
                _shipEMSTaobaoView.ShowError("价格公式不能为0");
                return;
            }

            string viewMessage = string.Empty;
            int failItemCount = 0;
            double newPrice = 0;
            // Each item is computed and checked on its own, so one batch can mix Success and Fail
            // rows. For example, with current values "20" and "2", operator "-" and value "5", the
            // results are 15 and -3, and only the first is expected to pass the check.
            foreach (BatchItemViewEntity item in list)
            {
                newPrice = GetNewPrice(express, value, item.CurrentValue);
                if (_shipEMSTaobaoService.IsRightForShipEMS(DataConvert.ToString(newPrice)))
                {
                    item.EditedValue = DataConvert.ToString(newPrice);
                    item.EditState = EditStateEnum.Success;
                }
                else
                {
                    // The message is assigned only on the first failure, and all failures share
                    // the same text. The count only decides whether an error is shown.
                    if (failItemCount == 0)
                    {
                        viewMessage = "EMS必须是0.01-999,999的数字；";
                    }
                    // Failed rows have their edited value cleared, so no value from an earlier
                    // preview remains on a row marked Fail.
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.Fail;
                    failItemCount++;
                }
            }
            if (failItemCount > 0)
            {
                _shipEMSTaobaoView.ShowError(viewMessage);
            }

            _shipEMSTaobaoView.RrefreshList(list);
        }

        /// <summary>
        /// 重置按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            // Every row is returned to an unedited state. SetControlsValue then resets the input
            // controls after the list is refreshed.
            foreach (BatchItemViewEntity item in list)
            {
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }

            _shipEMSTaobaoView.RrefreshList(list);
            _shipEMSTaobaoView.SetControlsValue();
        }

        /// <summary>
        /// 非公式保存按钮点击事件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            //弹出确认信息对话框,提示用户确认是否要批量修改EMS邮费
            DialogResult beSureResult = _shipEMSTaobaoView.ShowBesureMsgBox("您确定要批量修改EMS邮费？");
            if (!beSureResult.Equals(DialogResult.OK))
            {
                return;
            }

            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                // On save, errors are reported both in a message box and in the view's error
                // display.
                _shipEMSTaobaoView.ShowMsgBox("请输入新的价格");
                _shipEMSTaobaoView.ShowError("请输入新的价格");
                return;
            }

            bool isRightForShipEMSTaobao = _shipEMSTaobaoService.IsRightForShipEMS(newPrice);
            if (!isRightForShipEMSTaobao)
            {
                _shipEMSTaobaoView.ShowMsgBox("EMS必须是0.01-999,999的数字；");
                _shipEMSTaobaoView.ShowError("EMS必须是0.01-999,999的数字；");
                return;
            }

            // The validated text is converted to a double here, and the whole list is saved with
            // that single value.
            _shipEMSTaobaoService.Save(list, DataConvert.ToDouble(newPrice));

            // The view is closed before SaveEnd is raised, so handlers run after the dialog has
            // gone.
            _shipEMSTaobaoView.CloseView();

            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShipEMS_Taobao);
            }
        }

        /// <summary>
        /// 公式保存按钮点击事件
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

            //弹出确认信息对话框,提示用户确认是否要批量修改EMS邮费
            DialogResult beSureResult = _shipEMSTaobaoView.ShowBesureMsgBox("您确定要批量修改EMS邮费？");
            if (!beSureResult.Equals(DialogResult.OK))
            {
                return;
            }

            // An empty operator is the one save-path failure reported only through ShowError,
            // without a message box.
            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                _shipEMSTaobaoView.ShowError("请选择公式运算符");
                return;
            }

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _shipEMSTaobaoView.ShowMsgBox("请输入价格公式");
                _shipEMSTaobaoView.ShowError("请输入价格公式");
                return;
            }

            string patter = @"^\d+(?:\.\d+){0,1}$";
            if (!Regex.IsMatch(value, patter))
            {
                _shipEMSTaobaoView.ShowMsgBox("价格公式含有非数字字符");
                _shipEMSTaobaoView.ShowError("价格公式含有非数字字符");
                return;
            }

            if (DataConvert.ToDouble(value) == 0)
            {
                _shipEMSTaobaoView.ShowMsgBox("价格公式不能为0");
                _shipEMSTaobaoView.ShowError("价格公式不能为0");
                return;
            }

            string viewMessage = string.Empty;
            IList<BatchItemViewEntity> succeedList = new List<BatchItemViewEntity>();
            IList<BatchItemViewEntity> failList = new List<BatchItemViewEntity>();
            double newPrice = 0;
            // Items are split by the per-item check. Passing items get the computed value and go
            // to succeedList, failing ones are cleared and go to failList.
            foreach (BatchItemViewEntity item in list)
            {
                newPrice = GetNewPrice(express, value, item.CurrentValue);
                if (_shipEMSTaobaoService.IsRightForShipEMS(DataConvert.ToString(newPrice)))
                {
                    item.EditedValue = DataConvert.ToString(newPrice);
                    item.EditState = EditStateEnum.Success;
                    succeedList.Add(item);
                }
                else
                {
                    if (failList == null || failList.Count <= 0)
                    {
                        viewMessage = "EMS必须是0.01-999,999的数字；";
                    }
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.Fail;
                    failList.Add(item);
                }
            }

            //批量修改成功的商品添加到批量修改表中
            _shipEMSTaobaoService.Save(succeedList);
            //批量修改失败的商品让客户选择，以后是否需要修改
            if (failList != null && failList.Count > 0)
            {
                // For example, with 3 failures the text reports a count of 3 and the shared EMS
                // range message, then asks whether to edit those items again.
                string messageBoxText = "有" + failList.Count + "条商品修改失败：" + viewMessage + "是否需要重新修改这些商品的EMS邮费？";
                DialogResult chooseMsgBox = _shipEMSTaobaoView.ShowChooseMsgBox(messageBoxText);
                // On Yes, only the failed items are shown again and the view stays open. SaveEnd
                // is not raised, even though the passing items were already saved.
                if (chooseMsgBox.Equals(DialogResult.Yes))
                {
                    _shipEMSTaobaoView.ShowError(viewMessage);
                    _shipEMSTaobaoView.RrefreshList(failList);
                    return;
                }
                else
                {
                    // On any answer other than Yes, the flow ends the same way as a fully
                    // successful save.
                    _shipEMSTaobaoView.CloseView();

                    if (SaveEnd != null)
                    {
                        SaveEnd(BatchEditTypeEnum.BatchEdit_ShipEMS_Taobao);
                    }
                }
            }
            else
            {
                _shipEMSTaobaoView.CloseView();

                if (SaveEnd != null)
                {
                    SaveEnd(BatchEditTypeEnum.BatchEdit_ShipEMS_Taobao);
                }
            }
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        public void OnBtnCancelClick()
        {
            // Cancel closes the view without saving and without raising SaveEnd.
            _shipEMSTaobaoView.CloseView();
        }

        /// <summary>
        /// 批量修改EMS邮费
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }

            // Rows come from the service by id. If none are returned, the method returns before
            // InitView, so the view is not initialised.
            IList<BatchItemViewEntity> viewEntityList = _shipEMSTaobaoService.GetViewEntityList(itemIds);
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }

            _shipEMSTaobaoView.RrefreshList(viewEntityList);
            // The heading reports the number of rows actually loaded, which can differ from the
            // number of ids passed in.
            _shipEMSTaobaoView.InitView("您当前批量修改" + viewEntityList.Count + "个商品");
        }

        /// <summary>
        /// 批量修改结束时的回调事件
        /// </summary>
        public event SaveEndEventHandle SaveEnd;

        /// <summary>
        /// 获取新的价格
        /// </summary>
        /// <param name="express"></param>
        /// <param name="value"></param>
        /// <param name="currentValue"></param>
        /// <returns></returns>
        private double GetNewPrice(string express, string value, string currentValue)
        {
            // The operator is trimmed, so " * " works the same as "*". An unknown operator gives
            // 0, which is then judged by IsRightForShipEMS like any other result. For example,
            // current "10" with "/" and "4" gives 2.5.
            double newPrice = 0;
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
                    newPrice = 0;
                    break;
            }

            return newPrice;
        }
    }
}
