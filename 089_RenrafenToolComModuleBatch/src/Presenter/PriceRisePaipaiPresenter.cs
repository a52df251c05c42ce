using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量修改提示层===》修改加价幅度
    /// </summary>
    internal class PriceRisePaipaiPresenter : CommonBasePresenter, IPriceRisePaipaiPresenter
    {
        /// <summary>
        /// 拍拍服务
        /// </summary>
        private IPriceRisePaipaiService _priceRisePaipaiService;

        /// <summary>
        /// 视图接口
        /// </summary>
        private IPriceRisePaipaiView _priceRisePaipaiView;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="priceRisePaipaiService"></param>
        /// <param name="priceRisePaipaiView"></param>
        public PriceRisePaipaiPresenter(IPriceRisePaipaiService priceRisePaipaiService, IPriceRisePaipaiView priceRisePaipaiView)
        {
            _priceRisePaipaiService = priceRisePaipaiService;
            RegisterService(_priceRisePaipaiService);

            _priceRisePaipaiView = priceRisePaipaiView;
            // Gives the view a back-reference so its UI events reach this presenter.
            _priceRisePaipaiView.PriceRisePaipaiPresenter = this;
        }

        /// <summary>
        /// 当修改方式变化时
        /// </summary>
        /// <param name="selectedValue"></param>
        public void OnPriceRiseChange(string selectedValue)
        {
            // A trimmed value of "1" disables the price controls. Null or any other value enables
            // them.
            if (selectedValue != null && selectedValue.Trim() == "1")
            {
                _priceRisePaipaiView.SetControlsEnable(false);
            }
            else
            {
                _priceRisePaipaiView.SetControlsEnable(true);
            }
        }
        /// <summary>
        /// 当预览按钮被点击时
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            // Input is checked before the empty-list check, so a bad price is reported even when
            // no items are listed.
            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                _priceRisePaipaiView.ShowError("请输入新的加价幅度");
                return;
            }

            if (!_priceRisePaipaiService.IsRightForPriceRise(newPrice))
            {
                _priceRisePaipaiView.ShowError("加价幅度必须为大于0的数字；");
                return;
            }

            if (null == list || list.Count <= 0)
            {
                return;
            }

            // Every item gets the same fixed price. Preview only marks the entities and refreshes
            // the list; nothing is saved.
            foreach (var entity in list)
            {
                entity.EditedValue = newPrice;
                entity.EditState = EditStateEnum.Success;
            }

            _priceRisePaipaiView.RrefreshList(list);
        }

        /// <summary>
        /// 当预览按钮被点击时
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                _priceRisePaipaiView.ShowError("请选择要计算的运算符");
                return;
            }
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _priceRisePaipaiView.ShowError("请输入价格公式");
                return;
            }

            // Allows unsigned digits with at most one decimal part. "12" and "12.5" match; "-3",
            // ".5", "1." and "1e2" do not. So the operand is never negative.
            string regExpress = @"^\d+(?:\.\d+){0,1}$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(value, regExpress))
            {
                _priceRisePaipaiView.ShowError("价格公式含有非数字字符");
                return;
            }

            // "0" and "0.00" pass the pattern, so zero is rejected here. This keeps "/" in
            // GetNewPrice from dividing by zero.
            if (DataConvert.ToDouble(value) == 0)
            {
                _priceRisePaipaiView.ShowError("价格公式不能为0");
                return;
            }

            string rtStr = string.Empty;
            int rtCount = 0;
            double rtDouble = 0;

            // Each item's new price is checked on its own. Failing items get Fail and an empty
            // edited value, while the rest still preview as Success.
            foreach (var entity in list)
            {
                //新价格
                rtDouble = GetNewPrice(express, value, entity.CurrentValue);
                //是否合法
                if (_priceRisePaipaiService.IsRightForPriceRise(DataConvert.ToString(rtDouble)))
                {
                    entity.EditedValue = DataConvert.ToString(rtDouble);
                    entity.EditState = EditStateEnum.Success;
                }
                else
                {
                    // The message is the same for every failure, so it is set once. It stays empty
                    // when all items pass, and it is shown only if at least one item failed.
                    if (rtCount == 0) { rtStr = "加价幅度必须为大于0的数字；"; }

                    entity.EditedValue = string.Empty;
                    entity.EditState = EditStateEnum.Fail;
                    rtCount++;
                }
            }

            if (rtCount > 0)
            {
                _priceRisePaipaiView.ShowError(rtStr);
            }

            _priceRisePaipaiView.RrefreshList(list);
        }

        
        /// <summary>
        /// 当重置按钮被点击时
        /// </summary>
        /// <param name="list"></param>
        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            // Clears every edited value back to state None, then resets the input controls.
            if (null == list || list.Count <= 0)
            {
                return;
            }

            foreach (var entity in list)
            {
                entity.EditedValue = string.Empty;
                entity.EditState = EditStateEnum.None;
            }

            _priceRisePaipaiView.RrefreshList(list);
            _priceRisePaipaiView.SetControlsValue();
        }

        /// <summary>
        /// 当保存按钮被点击时
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newPrice"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice)
        {
            if (null == list || list.Count <= 0)
            {
                return;
            }

            // Confirmation comes before the input checks. The user may confirm and then see an
            // error, with nothing saved.
            System.Windows.Forms.DialogResult rtResult = _priceRisePaipaiView.ShowBesureMsgBox("您确定要批量修改加价幅度？");
            if (!rtResult.Equals(System.Windows.Forms.DialogResult.OK))
            {
                return;
            }

            if (string.IsNullOrEmpty(newPrice) || string.IsNullOrEmpty(newPrice.Trim()))
            {
                _priceRisePaipaiView.ShowMsgBox("请输入新的加价幅度");
                _priceRisePaipaiView.ShowError("请输入新的加价幅度");
                return;
            }

            if (!_priceRisePaipaiService.IsRightForPriceRise(newPrice))
            {
                _priceRisePaipaiView.ShowMsgBox("加价幅度必须为大于0的数字；");
                _priceRisePaipaiView.ShowError("加价幅度必须为大于0的数字；");
                return;
            }

            //修改宝贝
            _priceRisePaipaiService.Save(list, DataConvert.ToDouble(newPrice));
            
            // The whole list is saved with one parsed price. The view closes and SaveEnd fires
            // only after Save returns.
            _priceRisePaipaiView.CloseView();

            // h is null when nobody has subscribed to SaveEnd.
            if (null != h)
            {
                h(BatchEditTypeEnum.BatchEdit_PriceRise_Paipai);
            }
        }  
        
        /// <summary>
        /// 当保存按钮被点击时
        /// </summary>
        /// <param name="list"></param>
        /// <param name="express"></param>
        /// <param name="value"></param>
        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value)
        {
            if (null == list || list.Count <= 0)
            {
                return;
            }

            System.Windows.Forms.DialogResult rtResult = _priceRisePaipaiView.ShowBesureMsgBox("您确定要批量修改加价幅度？");
            if (!rtResult.Equals(System.Windows.Forms.DialogResult.OK))
            {
                return;
            }

            //判断表达式是否合法
            if (string.IsNullOrEmpty(express) || string.IsNullOrEmpty(express.Trim()))
            {
                _priceRisePaipaiView.ShowError("请选择公式运算符");
                return;
            }
            //判断公式是否合法
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
            {
                _priceRisePaipaiView.ShowMsgBox("请输入价格公式");
                _priceRisePaipaiView.ShowError("请输入价格公式");
                return;
            }

            string regExpress = @"^\d+(?:\.\d+){0,1}$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(value, regExpress))
            {
                _priceRisePaipaiView.ShowMsgBox("价格公式含有非数字字符");
                _priceRisePaipaiView.ShowError("价格公式含有非数字字符");
                return;
            }

            if (DataConvert.ToDouble(value) == 0)
            {
                _priceRisePaipaiView.ShowMsgBox("价格公式不能为0");
                _priceRisePaipaiView.ShowError("价格公式不能为0");
                return;
            }
             
            string rtStr = string.Empty;
            // rightList and wrongList split the input. Only rightList is saved, so items that fail
            // the check keep their stored fee.
            IList<BatchItemViewEntity> rightList = new List<BatchItemViewEntity>();
            IList<BatchItemViewEntity> wrongList = new List<BatchItemViewEntity>();
            double rtDouble;

            foreach (var entity in list)
            {
                //新价格
                rtDouble = GetNewPrice(express, value, entity.CurrentValue);
                //是否合法
                if (_priceRisePaipaiService.IsRightForPriceRise(DataConvert.ToString(rtDouble)))
                {
                    entity.EditedValue = DataConvert.ToString(rtDouble);
                    entity.EditState = EditStateEnum.Success;
                    rightList.Add(entity);
                }
                else
                {
                    // wrongList is never null here. The test only picks out the first failure.
                    if (null == wrongList || wrongList.Count <= 0) { rtStr = "加价幅度必须为大于0的数字；"; }

                    entity.EditedValue = string.Empty;
                    entity.EditState = EditStateEnum.Fail;
                    wrongList.Add(entity);
                }
            }

            //修改宝贝
            _priceRisePaipaiService.Save(rightList);

            // The valid items are already saved at this point. Yes keeps the view open and shows
            // only the failed items. Any other answer closes the view and raises SaveEnd.
            if (null != wrongList && wrongList.Count > 0)
            {
                string msg = "有" + wrongList.Count + "条商品修改失败：" + rtStr + "是否需要重新修改这些商品的加价幅度？";
                System.Windows.Forms.DialogResult rtResult2 = _priceRisePaipaiView.ShowChooseMsgBox(msg);
                if (rtResult2.Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    _priceRisePaipaiView.ShowError(rtStr);
                    _priceRisePaipaiView.RrefreshList(wrongList);
                    return;
                }
            }

            _priceRisePaipaiView.CloseView();

            if (null != h)
            {
                h(BatchEditTypeEnum.BatchEdit_PriceRise_Paipai);
            }
        }

        /// <summary>
        /// 当取消按钮被点击时
        /// </summary>
        public    void OnBtnCancelClick()
        {
            _priceRisePaipaiView.CloseView();
        }
        
        #region IBatchItemPresenter 成员

        /// <summary>
        /// Loads entities for the given ids and fills the view. With no ids, or no entities loaded,
        /// the view is neither filled nor initialised.
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (null == itemIds || itemIds.Count <= 0)
            {
                return;
            }

            IList<BatchItemViewEntity> viewEntityList = _priceRisePaipaiService.GetViewEntityList(itemIds);
            if (null == viewEntityList || viewEntityList.Count <= 0)
            {
                return ;
            }

            _priceRisePaipaiView.RrefreshList(viewEntityList);
            // The count shown is the number of loaded entities, not the number of requested ids.
            _priceRisePaipaiView.InitView("您当前批量修改" + viewEntityList.Count + "个商品");
        }

        public event SaveEndEventHandle SaveEnd
        {
            // Synchronized locks on this instance, so concurrent add and remove on h do not lose
            // handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { h += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { h -= value; }
        }

        SaveEndEventHandle h;

        #endregion


        #region 私有方法

        /// <summary>
        /// 获得新价格
        /// </summary>
        /// <param name="currentValue"></param>
        /// <returns></returns>
        private double GetNewPrice(string express, string value, string currentValue)
        {
            // Example: current "20" with "*" and "1.5" gives 30, with "/" and "4" gives 5, and
            // with "-" and "25" gives -5.
            double rt = 0;

            // The operator is trimmed, so " + " matches "+".
            switch (express.Trim())
            {
                case "+":
                    rt = DataConvert.ToDouble(currentValue) + DataConvert.ToDouble(value);
                    break;
                case "-":
                    rt = DataConvert.ToDouble(currentValue) - DataConvert.ToDouble(value);
                    break;
                case "*":
                    rt = DataConvert.ToDouble(currentValue) * DataConvert.ToDouble(value);
                    break;
                case "/":
                    rt = DataConvert.ToDouble(currentValue) / DataConvert.ToDouble(value);
                    break;
                // An unrecognised operator yields 0.
                default:
                    rt=0;
                    break;
            }

            return rt;
        }

        #endregion
    }
}
