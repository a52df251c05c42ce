/*
 * Drives the form that batch-edits surface-mail postage for Taobao items. BatchItem loads view
 * entities from the service and fills the view. The preview handlers either set one fixed price on
 * every row or compute each row from its current value with an operator and operand, marking each
 * row Success or Fail for the view to redraw. The save handlers ask for confirmation, repeat the
 * input checks, hand rows to the service, then close the view and raise SaveEnd. The presenter
 * checks for blank, non-numeric and zero input itself, while the range check is left to the
 * service's IsRightForShipSlow.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Renrafen.CommonUtil;
namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量修改平邮邮费（发货速度）
    /// </summary>
    internal class ShipSlowTaobaoPresenter : CommonBasePresenter
        , IShipSlowTaobaoPresenter
    {
        #region 字段
        /// <summary>
        /// 批量修改平邮邮费的Service
        /// </summary>
        private IShipSlowTaobaoService _shipSlowTaobaoService;

        /// <summary>
        /// 批量修改平邮邮费的View
        /// </summary>
        private IShipSlowTaobaoView _shipSlowTaobaoView;
        #endregion

        #region 构造方法
        /// <summary>
        /// Registers the service with the base presenter and gives the view a reference back to
        /// this instance, so the view's actions reach it. The view must not be null.
        /// </summary>
        public ShipSlowTaobaoPresenter(IShipSlowTaobaoService shipSlowTaobaoService,
            IShipSlowTaobaoView shipSlowTaobaoView)
        {
            _shipSlowTaobaoService = shipSlowTaobaoService;
            RegisterService(_shipSlowTaobaoService);

            _shipSlowTaobaoView = shipSlowTaobaoView;
            _shipSlowTaobaoView.ShipSlowTaobaoPresenter = this;
        }
        #endregion

        #region IShipSlowTaobaoPresenter 成员
        #region 事件
        /// <summary>
        /// 保存修改后
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
        #endregion

        #region 方法
        #region 发货速度自动变化,改变文本框编辑状态
        /// <summary>
        /// A trimmed value of "1" disables the input controls. Any other value, including null,
        /// enables them.
        /// </summary>
        public void OnShipSlowChange(string selectedValue)
        {
            if (selectedValue != null 
                && selectedValue.Trim() == "1")
            {
                _shipSlowTaobaoView.SetControlsEnable(false);
            }
            else
            {
                _shipSlowTaobaoView.SetControlsEnable(true);
            }
        }
        #endregion

        #region 单项批量修改
        /// <summary>
        /// 点击预览按钮
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice">新的价格</param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            // Blank or whitespace-only text is rejected here, so IsRightForShipSlow never receives
            // an empty price.
            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                _shipSlowTaobaoView.ShowError("请输入新的价格");
                return;
            }

            // The range check belongs to the service. The message shown quotes the range 0.01 to
            // 999,999.
            bool isRight = _shipSlowTaobaoService.IsRightForShipSlow(newPrice);
            if (!isRight)
            {
                _shipSlowTaobaoView.ShowError("平邮必须是0.01-999,999的数字；");
                return;
            }

            // Validation can show an error even when there are no rows. An empty list simply ends
            // without a refresh.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            
            foreach (BatchItemViewEntity item in list)
            {
                // Every row gets the price exactly as typed, not a reformatted number. For
                // example, "8.50" stays "8.50".
                item.EditedValue = newPrice;
                item.EditState = EditStateEnum.Success;
            }

            _shipSlowTaobaoView.RrefreshList(list);
        }
        #endregion

        #region 批量修改
        /// <summary>
        /// 点击预览按钮
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express">运算符</param>
        /// <param name="value">运算值</param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            #region 验证价格公式是否有误
            //价格公式是否为空
            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                _shipSlowTaobaoView.ShowError("请选择要计算的运算符");
                return;
            }
            //价格是否为空
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _shipSlowTaobaoView.ShowError("请输入价格公式");
                return ;
            }
            //公式中是否含有非数字
            string pattern = @"^\d+(?:\.\d+){0,1}$";
            // Only unsigned decimals with digits on both sides of an optional point pass. "5" and
            // "2.5" match; "-1", ".5", "5." and "1e3" do not.
            if (!Regex.IsMatch(value, pattern))
            {
                _shipSlowTaobaoView.ShowError("价格公式含有非数字字符");
                return;
            }
            //不能为0
            if (DataConvert.ToDouble(value) == 0)
            {
                // "0" and "0.00" pass the format check and are stopped here. Rejecting zero also
                // keeps the "/" operator in GetNewPrice from dividing by zero.
                _shipSlowTaobaoView.ShowError("价格公式不能为0");
                return;
            }
            #endregion

            #region 修改前的验证，验证通过后才能执行修改
            string msgInfo = string.Empty;
            // errCount only decides whether a failure is the first one, which sets msgInfo, and
            // whether an error is shown at the end.
            int errCount = 0;
            double newPrice = 0;
            foreach (BatchItemViewEntity item in list)
            {
                // Each row is computed from its own CurrentValue. For example, a current value of
                // "10" with "*" and "1.5" gives 15.
                newPrice = GetNewPrice(express, value, item.CurrentValue);

                // The computed double is turned back into text, so it goes through the same string
                // check as a typed price.
                bool isRight = _shipSlowTaobaoService.IsRightForShipSlow(DataConvert.ToString(newPrice));
                //验证通过
                if (isRight)
                {
                    item.EditedValue = DataConvert.ToString(newPrice);
                    item.EditState =  EditStateEnum.Success;                                                                                
                }
                else//验证不通过
                {
                    //错误信息赋值
                    if (errCount == 0)
                    {
                        // Only one message is kept however many rows fail, because every failure
                        // comes from the same range check.
                        msgInfo = "平邮必须是0.01-999,999的数字；";
                    }                    
                    // A failed row has its EditedValue cleared and the loop continues, so one bad
                    // row does not stop the rest from being previewed.
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.Fail;                    
                    errCount++;
                }
            }
            //如果验证不通过，不能修改
            if (errCount > 0)
            {
                // The error is shown, but the list is still refreshed below so that both Success
                // and Fail rows are redrawn.
                _shipSlowTaobaoView.ShowError(msgInfo);
            }
            #endregion

            //刷新list
            _shipSlowTaobaoView.RrefreshList(list);        
        }
        #endregion
        #endregion
        #endregion

        #region IShipSlowTaobaoPresenter 成员
        #region 方法
        #region 重置按钮
        /// <summary>
        /// 点击重置按钮
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            foreach (BatchItemViewEntity item in list)
            {
                // Each row's preview result and state are cleared. The input boxes are then reset
                // through the view.
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }

            //刷新列表，取消预览成功的记录的颜色
            _shipSlowTaobaoView.RrefreshList(list);

            //重置输入框
            _shipSlowTaobaoView.SetControlsValue();
        }
        #endregion

        #region 保存按钮
        #region 单项批量修改
        /// <summary>
        /// 点击保存按钮
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            // An empty list returns before the confirmation dialog is shown.
            if (list == null || list.Count <= 0)
            {
                return;
            }

            //保存之前，提示是否确认保存
            DialogResult dr = _shipSlowTaobaoView.ShowBesureMsgBox("您确定要批量修改平邮邮费？");
            // Any dialog result other than OK cancels the save.
            if (!dr.Equals(DialogResult.OK))
            {
                return;
            }

            #region 再次验证价格公式
            //价格公式是否为空
            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                // The price is checked again because it may have changed since the preview. Here a
                // failure shows both a message box and the inline error.
                _shipSlowTaobaoView.ShowMsgBox("请输入新的价格");
                _shipSlowTaobaoView.ShowError("请输入新的价格");
                return ;
            }

            bool isRight = _shipSlowTaobaoService.IsRightForShipSlow(newPrice);
            if (!isRight)
            {
                _shipSlowTaobaoView.ShowMsgBox("平邮必须是0.01-999,999的数字；");
                _shipSlowTaobaoView.ShowError("平邮必须是0.01-999,999的数字；");
                return;
            }
            #endregion
                        
            // Every row is passed with the single parsed price. No per-row check is made, because
            // one value applies to all rows.
            _shipSlowTaobaoService.Save(list, DataConvert.ToDouble(newPrice));

            #region 保存成功后
            // The view closes first, and SaveEnd is raised only when it has a subscriber.
            _shipSlowTaobaoView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShipSlow_Taobao);
            }
            #endregion
        }
        #endregion

        #region 批量修改
        /// <summary>
        /// 点击保存按钮
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express">运算符</param>
        /// <param name="value">运算中的值</param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            //保存之前，提示是否确认保存
            DialogResult dr = _shipSlowTaobaoView.ShowBesureMsgBox("您确定要批量修改平邮邮费？");
            if (!dr.Equals(DialogResult.OK))
            {
                return;
            }

            #region 再次验证价格公式
            //运算符是否为空
            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                // A missing operator shows only the inline error. Each later check shows a message
                // box as well.
                _shipSlowTaobaoView.ShowError("请选择公式运算符");
                return;
            }
            //价格公式是否为空
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _shipSlowTaobaoView.ShowMsgBox("请输入价格公式");
                _shipSlowTaobaoView.ShowError("请输入价格公式");
                return ;
            }
            //公式中是否含有非数字
            string pattern = @"^\d+(?:\.\d+){0,1}$";
            if (!Regex.IsMatch(value, pattern))
            {
                _shipSlowTaobaoView.ShowMsgBox("价格公式含有非数字字符");
                _shipSlowTaobaoView.ShowError("价格公式含有非数字字符");
                return;
            }
            //不能为0
            if (DataConvert.ToDouble(value) == 0)
            {
                _shipSlowTaobaoView.ShowMsgBox("价格公式不能为0");
                _shipSlowTaobaoView.ShowError("价格公式不能为0");
                return;
            }
            #endregion
                        
            #region 保存前验证
            string msgInfo = string.Empty;    
            // Rows are split into savedList and failedList. Each row's EditedValue and EditState
            // are set the same way as in the preview.
            IList<BatchItemViewEntity> savedList = new List<BatchItemViewEntity>();
            IList<BatchItemViewEntity> failedList = new List<BatchItemViewEntity>();
            double newPrice = 0;
            foreach (BatchItemViewEntity item in list)
            {
                newPrice = GetNewPrice(express, value, item.CurrentValue);

                bool isRight = _shipSlowTaobaoService.IsRightForShipSlow(DataConvert.ToString(newPrice));
                //验证通过
                if (isRight)
                {
                    item.EditedValue = DataConvert.ToString(newPrice);
                    item.EditState =EditStateEnum.Success;
                    savedList.Add(item);
                }
                else//验证不通过
                {
                    //错误信息赋值
                    if (failedList == null || failedList.Count <= 0)
                    {
                        // An empty failedList marks the first failure, doing the job errCount does
                        // in the preview.
                        msgInfo = "平邮必须是0.01-999,999的数字；";
                    }                    
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.Fail;
                    failedList.Add(item);
                }
            }
            #endregion

            // Valid rows are saved before the user is asked about the failures, so choosing to
            // re-edit does not undo them.
            _shipSlowTaobaoService.Save(savedList);

            #region 保存结束后
            #region 保存失败的情况，提示是否返回界面重新修改
            if (failedList != null && failedList.Count > 0)
            {
                // For example, two failures give "有2条商品修改失败：", followed by the range message and
                // the re-edit question.
                string message = "有" + failedList.Count + "条商品修改失败："
                    + msgInfo + "是否需要重新修改这些商品的平邮邮费？";
                DialogResult dr1 = _shipSlowTaobaoView.ShowChooseMsgBox(message);
                //返回界面重新修改---绑定失败的记录，为记录设置颜色
                if (dr1.Equals(DialogResult.Yes))
                {
                    // Choosing Yes keeps the form open showing only the failed rows. SaveEnd is
                    // not raised, even though the valid rows were already saved.
                    _shipSlowTaobaoView.ShowError(msgInfo);
                    _shipSlowTaobaoView.RrefreshList(failedList);
                    return;
                }
            }
            #endregion

            #region 保存成功的情况，刷新主界面
            // This is reached when nothing failed or when the user declined to re-edit. The form
            // closes and SaveEnd reports which edit type finished.
            _shipSlowTaobaoView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShipSlow_Taobao);
            }
            #endregion
            #endregion
        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region IBatchItemPresenter 成员
        #region 方法
        /// <summary>
        /// 点击取消按钮
        /// </summary>
        public void OnBtnCancelClick()
        {
            // Closes the view without saving anything or raising SaveEnd.
            _shipSlowTaobaoView.CloseView();
        }

        /// <summary>
        /// 批量修改基础属性
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }

            // Rows come from the service. If there are no ids or no rows, nothing is shown.
            IList<BatchItemViewEntity> list = _shipSlowTaobaoService.GetViewEntityList(itemIds);

            if (list == null || list.Count <= 0)
            {
                return;
            }
            _shipSlowTaobaoView.RrefreshList(list);
            // The list is bound before InitView receives the count text. For example, three rows
            // give "您当前批量修改3个商品".
            _shipSlowTaobaoView.InitView("您当前批量修改" + list.Count + "个商品");
        }
        #endregion
        #endregion
    
        #region 内部实现方法
        /// <summary>
        /// 根据规则和运算值计算出新值
        /// </summary>
        /// <param name="express">公式运算符</param>
        /// <param name="value">公式中的变量值</param>
        /// <param name="currentValue">当前属性值</param>
        /// <returns>新计算的属性值</returns>
        private double GetNewPrice(string express,string value,string currentValue)
        {
            double doublePrice = 0;
            // express is trimmed, so " + " matches "+". An unknown operator yields 0 instead of
            // throwing, and the callers then pass that 0 to the range check.
            switch (express.Trim())
            {
                case "+":
                    doublePrice = DataConvert.ToDouble(currentValue) + DataConvert.ToDouble(value);
                    break;
                case "-":
                    doublePrice = DataConvert.ToDouble(currentValue) - DataConvert.ToDouble(value);
                    break;
                case "*":
                    doublePrice = DataConvert.ToDouble(currentValue) * DataConvert.ToDouble(value);
                    break;
                case "/":
                    // value is never zero here, because both handlers that call this method reject
                    // zero first.
                    doublePrice = DataConvert.ToDouble(currentValue) / DataConvert.ToDouble(value);
                    break;
                default:
                    doublePrice = 0;
                    break;
            }

            return doublePrice;
        }
        #endregion
    }
}
