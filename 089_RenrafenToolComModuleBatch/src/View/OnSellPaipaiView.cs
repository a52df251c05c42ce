/*
 * Runs a modal dialog that changes the on-sale setting of a batch of items in one go. It hands
 * every user action to the presenter in OnSellPaipaiPresenter and shows whatever the presenter
 * sends back. The presenter fills the dialog through IntialView (grid rows) and LoadOnSell
 * (option, hour and minute lists), and ShowView then opens it modally. Preview and Save read the
 * controls into an OnSellPaipaiViewEntity and pass it on; the presenter answers through
 * UpdateView, ShowChangeResult, ResetChange and CloseView, the first two of which work on the
 * objects in the grid's bound list. The time controls are enabled in layers: the on-sale option
 * gates them all, chkTime gates the hour, minute and interval controls, and chkWhen gates the
 * interval controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autofac;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal partial class OnSellPaipaiView : XtraForm, IOnSellPaipaiView, IViewBase
    {
        #region [ Member]
        /// <summary>
        /// 拍拍上架时间Presenter
        /// </summary>
        public IOnSellPaipaiPresenter OnSellPaipaiPresenter { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public OnSellPaipaiView()
        {
            InitializeComponent();
        }
        #endregion

        #region [ IViewBase Menber]
        #region [ ShowView ]
        /// <summary>
        /// 显示View
        /// </summary>
        public void ShowView()
        {
            // ShowDialog blocks until the form closes, through CloseView, the Cancel button's
            // DialogResult or the window's close box.
            Icon = ToolServer.ToolBoxIcon;
            ShowDialog();
        }
        #endregion
        #endregion

        #region [ IOnSellPaipaiView Member]
        /// <summary>
        /// 初始化拍拍上架时间View
        /// </summary>
        public void IntialView(IList<BatchItemViewEntity> items)
        {
            // A null or empty list leaves the grid unbound and the count message blank, and later
            // UpdateView and ResetChange calls then return without doing anything.
            if (null == items || items.Count <= 0)
            {
                return;
            }
            lblNumsMessage.Text = @"您当前批量修改" + items.Count + @"个商品";
            cbxTime.SelectedIndex = 0;
            // Binding an empty list first makes the grid rebind even when the same list object is
            // passed again. After that the columns for the entity's public properties exist, so
            // the hiding below can find them by name.
            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = items;
            // The string indexer returns null for a column name that isn't there, so these lines
            // throw if BatchItemViewEntity lacks an EditState, itemId or ShopId property.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }
        /// <summary>
        /// 加载上架时间
        /// </summary>
        /// <param name="onSellList"> 选项 </param>
        /// <param name="hourList"> 小时 </param>
        /// <param name="minuteList"> 分钟 </param>
        public void LoadOnSell(IList<Sys_sysEnumItem> onSellList, IList<Sys_sysEnumItem> hourList, IList<Sys_sysEnumItem> minuteList)
        {
            // All three lists must be non-empty. If any one is missing, none of the combo boxes is
            // bound.
            if (null == onSellList || onSellList.Count <= 0 ||
                null == hourList || hourList.Count <= 0 ||
                null == minuteList || minuteList.Count <= 0)
            {
                return;
            }
            // Binding cbxOnSell selects its first item and raises SelectedIndexChanged, so the
            // time controls take the enabled state that matches that first option right away.
            cbxOnSell.DataSource = onSellList;
            cbxHour.DataSource = hourList;
            cbxMin.DataSource = minuteList;
        }
        /// <summary>
        /// 更新界面
        /// </summary>
        /// <param name="items"> Item集合 </param>
        /// <remarks> 客户修改后的集合 </remarks>
        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            if (null == items || items.Count <= 0)
            {
                return;
            }
            // Works on the same objects that IntialView bound, so changing EditedValue here
            // changes what the grid displays.
            IList<BatchItemViewEntity> dataSource = dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (null == dataSource)
            {
                return;
            }
            // Matches every pair of rows by ItemId, which costs items × rows comparisons. Every
            // grid row with a matching id gets updated, and when items holds the same id twice,
            // the later entry wins.
            for (int i = 0; i < items.Count; i++)
            {
                for (int j = 0; j < dataSource.Count; j++)
                {
                    if (items[i].ItemId == dataSource[j].ItemId)
                    {
                        dataSource[j].EditedValue = items[i].EditedValue;
                    }
                }
            }
            // The rows were changed in place, and the plain list raises no change events, so
            // Refresh is what repaints the new values.
            dgvItems.Refresh();
        }
        /// <summary>
        /// 显示批量改价结果
        /// </summary>
        /// <param name="errorInfo"> 错误信息 </param>
        public void ShowChangeResult(string errorInfo)
        {
            lblError.Text = errorInfo;
        }
        /// <summary>
        /// 重置上架时间
        /// </summary>
        public void ResetChange()
        {
            // Raises SelectedIndexChanged, which returns the time controls to the enabled state of
            // the first option. This throws if cbxOnSell has no items, which is the case when
            // LoadOnSell returned early.
            cbxOnSell.SelectedIndex = 0;
            // The cast is to List, so this finds data only when IntialView was given a
            // List<BatchItemViewEntity>; any other IList implementation makes the reset stop here.
            IList<BatchItemViewEntity> dataSource = dgvItems.DataSource as List<BatchItemViewEntity>;
            if (null == dataSource || dataSource.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity i in dataSource)
            {
                i.EditedValue = string.Empty;
                i.EditState = EditStateEnum.None;
            }
            dgvItems.DataSource = dataSource;
        }
        /// <summary>
        /// 客户选择框
        /// </summary>
        /// <param name="message"> 提示信息 </param>
        /// <returns> 是否继续 </returns>
        public bool AskUser(string message)
        {
            // Only the OK button returns true. Cancel, or closing the box, returns false.
            return XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                .Equals(DialogResult.OK);
        }
        /// <summary>
        /// 关闭View
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }
        /// <summary>
        /// 根据TimeCheckEdit状态改变控件可用状态
        /// </summary>
        /// <param name="checkState"> 选中状态 </param>
        public void ChangeControlsEnabledByChkTime(bool checkState)
        {
            // Enables or disables the whole group first. When time editing is on, the three
            // interval controls are then set again to follow chkWhen, so checking chkTime with
            // chkWhen unchecked enables the hour and minute boxes and chkWhen, but keeps txtTime,
            // cbxTime and lblFaBu disabled.
            cbxHour.Enabled = checkState;
            cbxMin.Enabled = checkState;
            chkWhen.Enabled = checkState;
            txtTime.Enabled = checkState;
            cbxTime.Enabled = checkState;
            lblFaBu.Enabled = checkState;
            if (checkState)
            {
                txtTime.Enabled = chkWhen.Checked;
                cbxTime.Enabled = chkWhen.Checked;
                lblFaBu.Enabled = chkWhen.Checked;
            }
        }
        /// <summary>
        /// 根据WhenCheckEdit改变控件可用状态
        /// </summary>
        /// <param name="checkState"> 选中状态 </param>
        public void ChangeControlsEnabledByChkWhen(bool checkState)
        {
            txtTime.Enabled = checkState;
            cbxTime.Enabled = checkState;
            lblFaBu.Enabled = checkState;
        }
        #region [ GetValue ]
        /// <summary>
        /// 获取上架方式枚举
        /// </summary>
        /// <param name="cbxOnSellValue"> 上架方式的枚举值 </param>
        /// <returns> 上架方式 </returns>
        private OnSellPaipaiViewEntity.OnSellTypeEnum GetOnSellTypeEnum(int cbxOnSellValue)
        {
            // Maps the numeric value of the selected enum item to the entity's enum. For example,
            // value 3 gives SaleOnTime, and any number other than 1, 2 or 3 gives None.
            switch (cbxOnSellValue)
            {
                case 1:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.ForSale;
                case 2:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.InStore;
                case 3:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime;
                default:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.None;
            }
        }
        /// <summary>
        /// 获取时间间隔枚举
        /// </summary>
        /// <param name="text"> ComboBox的文本 </param>
        /// <returns> 时间间隔枚举 </returns>
        private OnSellPaipaiViewEntity.IntervalTypeEnum GetIntervalTypeEnum(string text)
        {
            // Looks for the unit words that the designer put into cbxTime, checking in a fixed
            // order and returning the first match. Text without any of them, including an empty
            // string, gives None. A null text would throw on IndexOf.
            if (text.IndexOf("分钟") >= 0)
            {
                return OnSellPaipaiViewEntity.IntervalTypeEnum.Minute;
            }
            if (text.IndexOf("小时") >= 0)
            {
                return OnSellPaipaiViewEntity.IntervalTypeEnum.Hour;
            }
            if (text.IndexOf("天") >= 0)
            {
                return OnSellPaipaiViewEntity.IntervalTypeEnum.Day;
            }
            return OnSellPaipaiViewEntity.IntervalTypeEnum.None;
        }
        #endregion
        #endregion

        #region [ Somethings ]
        /// <summary>
        /// 改变上架选项
        /// </summary>
        /// <param name="isSaleOnTime"> 是否选项" 定时上架 "</param>
        private void OnChangedCbxOnSell(bool isSaleOnTime)
        {
            // Switches the whole timed-sale group on or off as one unit; the callers narrow it
            // down afterwards by the checkbox states.
            rdoNewDate.Enabled = isSaleOnTime;
            dtPickerDate.Enabled = isSaleOnTime;
            chkTime.Enabled = isSaleOnTime;
            cbxHour.Enabled = isSaleOnTime;
            cbxMin.Enabled = isSaleOnTime;
            chkWhen.Enabled = isSaleOnTime;
            txtTime.Enabled = isSaleOnTime;
            cbxTime.Enabled = isSaleOnTime;
        }
        #endregion

        #region [ Event]
        #region [ btnPreview_Click ]
        /// <summary>
        /// 预览按钮
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> e </param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            OnSellPaipaiViewEntity vEntity = GetOnSellPaipaiViewEntity();
            OnSellPaipaiPresenter.OnPreviewChange(vEntity);
        }
        #endregion
        #region [ Get ]
        /// <summary>
        /// 获取拍拍上架时间实体
        /// </summary>
        /// <returns> 拍拍上架时间实体 </returns>
        private OnSellPaipaiViewEntity GetOnSellPaipaiViewEntity()
        {
            OnSellPaipaiViewEntity entity = new OnSellPaipaiViewEntity();
            // Throws if cbxOnSell has no selection, because SelectedValue is then null.
            entity.OnSell = cbxOnSell.SelectedValue.ToString();
            entity.OnSellType = GetOnSellTypeEnum(DataConvert.ToInt(cbxOnSell.SelectedValue));
            // Null unless the grid is bound to a List<BatchItemViewEntity>; the presenter receives
            // the same row objects that the grid shows, not copies.
            entity.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;
            // Date, hour, minute and interval are filled only for a timed sale. For the other
            // options these fields keep the defaults of a new entity.
            if (GetOnSellTypeEnum(DataConvert.ToInt(entity.OnSell)) == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
            {
                // Formatting to a date string and parsing it back removes the time of day from the
                // picker value, so the result is midnight of the chosen day.
                entity.Date = DataConvert.ToDateTime(dtPickerDate.Value.ToString("yyyy-MM-dd"));
                entity.ChangeType = OnSellPaipaiViewEntity.ChangeTypeEnum.NewDate;
                entity.EditHourAndMinute = chkTime.Checked;
                // The hour and minute are read only when chkTime is checked, and the interval only
                // when chkWhen is also checked. A checked chkWhen with chkTime off is therefore
                // ignored here.
                if (entity.EditHourAndMinute)
                {
                    entity.Hour = cbxHour.SelectedValue.ToString();
                    entity.Minute = cbxMin.SelectedValue.ToString();
                    entity.Interval = chkWhen.Checked;
                    if (entity.Interval)
                    {
                        // Passed on as trimmed raw text; no number check happens in this view.
                        entity.IntervalNum = txtTime.Text.Trim();
                        entity.IntervalType = GetIntervalTypeEnum(cbxTime.Text);
                    }
                }
            }
            return entity;
        }
        #endregion

        #region [ btnReSet_Click ]
        /// <summary>
        /// 重置按钮
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> e </param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            OnSellPaipaiPresenter.OnResetChange();
        }
        #endregion
        #region [ btnSave_Click ]
        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> e </param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The entity is built and handed to the presenter only after the user confirms; Cancel
            // leaves everything unchanged.
            DialogResult result = XtraMessageBox.Show("您确定要批量修改上架时间吗？", "批量修改提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result.Equals(DialogResult.OK))
            {
                OnSellPaipaiViewEntity vEntity = GetOnSellPaipaiViewEntity();
                OnSellPaipaiPresenter.OnSaveChange(vEntity);
            }
        }
        #endregion
        #region [ btnCancel_Click ]
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> e </param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so the modal dialog closes
            // on click even without this call.
            OnSellPaipaiPresenter.OnCloseView();
        }
        #endregion
        #region [ chkTime_CheckedChanged ]
        /// <summary>
        /// 选择时间（时、分）
        /// </summary>
        /// <param name="sender"> 前台选择时间CheckBox </param>
        /// <param name="e"> e </param>
        private void chkTime_CheckedChanged(object sender, EventArgs e)
        {
            // The cast relies on the designer wiring this handler to CheckEdit controls only; any
            // other sender would give null and throw.
            CheckEdit checkEdit = sender as CheckEdit;
            OnSellPaipaiPresenter.OnClickChkTime(checkEdit.Checked);
        }
        #endregion
        #region [ chkWhen_CheckedChanged ]
        /// <summary>
        /// 选择时间间隔
        /// </summary>
        /// <param name="sender"> 前台时间间隔CheckBox </param>
        /// <param name="e"> e </param>
        private void chkWhen_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            OnSellPaipaiPresenter.OnClickChkWhen(checkEdit.Checked);
        }
        #endregion
        #region [ cbxOnSell_SelectedTabIndexChanged ]
        /// <summary>
        /// 上架方式选项改变事件
        /// </summary>
        /// <param name="sender"> 前台上架方式ComboBox </param>
        /// <param name="e"> e </param>
        private void cbxOnSell_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            // This runs on every selection change, including the one caused by binding in
            // LoadOnSell and the reset in ResetChange.
            var value = GetOnSellTypeEnum(DataConvert.ToInt(cbxOnSell.SelectedValue));
            switch (value)
            {
                case OnSellPaipaiViewEntity.OnSellTypeEnum.ForSale:
                    OnChangedCbxOnSell(false);
                    break;
                case OnSellPaipaiViewEntity.OnSellTypeEnum.InStore:
                    OnChangedCbxOnSell(false);
                    break;
                case OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime:
                    OnChangedCbxOnSell(true);
                    // The order matters here. The timed-sale group is enabled in full first, and
                    // the two checkbox states then narrow it. The chkWhen call comes last, so it
                    // decides the final state of txtTime, cbxTime and lblFaBu.
                    ChangeControlsEnabledByChkTime(chkTime.Checked);
                    ChangeControlsEnabledByChkWhen(chkWhen.Checked);
                    break;
                default:
                    OnChangedCbxOnSell(false);
                    break;
            }
        }
        #endregion
        #region [ GetCbxTimeValue ]
        /// <summary>
        /// 获取时间间隔枚举
        /// </summary>
        /// <param name="cbxTimeText"> ComboBox文本 </param>
        /// <returns> 时间间隔枚举 </returns>
        private OnSellPaipaiViewEntity.IntervalTypeEnum GetCbxTimeValue(string cbxTimeText)
        {
            // Unlike GetIntervalTypeEnum, every test runs and a later match overwrites an earlier
            // one. A text containing both the minute word and the day word therefore gives Day
            // here, while GetIntervalTypeEnum gives Minute.
            OnSellPaipaiViewEntity.IntervalTypeEnum result = OnSellPaipaiViewEntity.IntervalTypeEnum.None;
            if (cbxTimeText.IndexOf("分钟") >= 0)
            {
                result = OnSellPaipaiViewEntity.IntervalTypeEnum.Minute;
            }
            if (cbxTimeText.IndexOf("小时") >= 0)
            {
                result = OnSellPaipaiViewEntity.IntervalTypeEnum.Hour;
            }
            if (cbxTimeText.IndexOf("天") >= 0)
            {
                result = OnSellPaipaiViewEntity.IntervalTypeEnum.Day;
            }
            return result;
        }
        #endregion
        #region [ txtDay_EditValueChanged ]
        /// <summary>
        /// 天数修改
        /// </summary>
        /// <param name="sender"> 前台天数TextEdit </param>
        /// <param name="e"> e </param>
        private void txtDay_EditValueChanged(object sender, EventArgs e)
        {
            string txtText = ToDBC(txtDay.Text);
            // Writes back only when the text actually changed. Setting Text raises
            // EditValueChanged again, and on that second pass the converted text equals itself, so
            // the handler stops instead of looping.
            if (!txtText.Equals(txtDay.Text))
            {
                txtDay.Text = txtText;
            }
        }
        /// <summary>
        /// Converts full-width characters to their half-width forms, character by character; all
        /// other characters pass through unchanged.
        /// </summary>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // The full-width space, code 12288, becomes an ordinary space, code 32.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Codes 65281 to 65374 are shifted down by 65248. For example, 65297 becomes 65297
                // − 65248 = 49, which is the digit '1'.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }
        #endregion
        #endregion
    }
}
