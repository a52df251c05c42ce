/*
 * Modal form for batch-editing items: the grid shows a list of BatchItemViewEntity, and the combo
 * boxes, check boxes and date picker collect the new listing settings. Button and check-box events
 * pass control to OnSellTaobaoPresenter, and the presenter calls back into the IOnSellTaobaoView
 * methods here to fill lists, update rows, show errors or close. On preview and save,
 * GetOnSellTaobaoViewEntity reads the controls into an OnSellTaobaoViewEntity, which carries the
 * grid's own list as SourceViewEntityList, so the presenter, UpdateView and ResetChange all work
 * on the same item objects. OnSellTaobaoPresenter must be set, and LoadOnSell must have bound its
 * lists, before the user clicks anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝批量上下架View。
    /// </summary>
    internal partial class OnSellTaobaoView : XtraForm, IOnSellTaobaoView
    {
        #region Properties

        /// <summary>
        /// 获取或者设置淘宝批量上下架相关的Presenter类。
        /// </summary>
        public IOnSellTaobaoPresenter OnSellTaobaoPresenter { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// 初始化淘宝批量上下架View类。
        /// </summary>
        public OnSellTaobaoView()
        {
            // The designer code only wires events; OnSellTaobaoPresenter stays null until the
            // caller assigns it.
            InitializeComponent();
        }

        #endregion

        #region IOnSellTaobaoView

        /// <summary>
        /// 显示UI界面。
        /// </summary>
        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;  //使用模块图标
            // ShowDialog blocks the caller until the form is closed, for example through
            // CloseView.
            this.ShowDialog();
        }

        /// <summary>
        /// 初始化界面 
        /// </summary>
        public void IntialView(IList<BatchItemViewEntity> items)
        {
            // A null or empty list leaves the grid, the count label and cbxTime as the designer
            // set them.
            if (null == items || items.Count <= 0)
                return;
            lblNumsMessage.Text = "您当前批量修改" + items.Count + "个商品";
            cbxTime.SelectedIndex = 0;                                //设置为分钟
            // Binding an empty list first makes the grid rebind even when the same list instance
            // is passed in again.
            dgvItems.DataSource = new List<BatchItemViewEntity>();     //先设为空列表让其刷新
            dgvItems.DataSource = items;
            // These lookups need the entity to expose EditState, itemId and ShopId properties;
            // otherwise the column is null and setting Visible throws.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 加载上下架下拉框列表
        /// </summary>
        /// <param name="onSellList">列表</param>
        /// <param name="hourList">列表</param>
        /// <param name="minuteList">列表</param>
        public void LoadOnSell(IList<Sys_sysEnumItem> onSellList, IList<Sys_sysEnumItem> hourList, IList<Sys_sysEnumItem> minuteList)
        {
            // The three lists are required together: if any is null or empty, none of the combo
            // boxes is bound.
            if (null == onSellList || onSellList.Count <= 0 || null == hourList || hourList.Count <= 0
                || null == minuteList || minuteList.Count <= 0)
                return;
            // Binding cbxOnSell can raise SelectedIndexChanged, which runs
            // cbxOnSell_SelectedTabIndexChanged and sets the time controls for the first item; the
            // designer's DisplayMember "enumitemname" and ValueMember "value" must match
            // properties of Sys_sysEnumItem.
            cbxOnSell.DataSource = onSellList;
            cbxHour.DataSource = hourList;
            cbxMin.DataSource = minuteList;
        }

        /// <summary>
        /// 更新界面。
        /// </summary>
        /// <param name="items">商品实体集合。</param>
        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            if (null == items || items.Count <= 0)
                return;
            // Rows are only updated when the grid is bound to an IList of BatchItemViewEntity;
            // otherwise nothing changes.
            var uiData = dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (null == uiData)
                return;

            //修改通过算法计算得到的商品时间。
            for (int i = 0; i < items.Count; i++)
            {
                for (int j = 0; j < uiData.Count; j++)
                {
                    if (items[i].ItemId == uiData[j].ItemId)
                        uiData[j].EditedValue = items[i].EditedValue;
                }
            }

            // Refresh repaints the grid so the values written in place are shown.
            dgvItems.Refresh();
        }

        /// <summary>
        /// 显示修改结果。
        /// </summary>
        /// <param name="errorInfo">错误状态的商品信息。</param>
        public void ShowChangeResult(string errorInfo)
        {
            lblError.Text = errorInfo;
        }

        /// <summary>
        /// 重置所有修改。
        /// </summary>
        public void ResetChange()
        {
            // Index 0 needs a non-empty list bound by LoadOnSell. It also raises cbxOnSell's
            // change handler, which resets the time controls' enabled state.
            cbxOnSell.SelectedIndex = 0;
            // The cast is to List, not IList, so a grid bound to another list type skips the
            // reset.
            var uiData = dgvItems.DataSource as List<BatchItemViewEntity>;
            if (null == uiData || uiData.Count <= 0)
                return;
            foreach (var item in uiData)
            {
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }
            dgvItems.DataSource = uiData;
        }

        /// <summary>
        /// 询问用户批量修改商品时间。
        /// </summary>
        /// <param name="message">询问用户的提示语。</param>
        public bool AskUser(string message)
        {
            // Only OK returns true; Cancel or closing the box returns false.
            return XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel,
                   MessageBoxIcon.Question).Equals(DialogResult.OK);
        }

        /// <summary>
        /// 关闭View自己。
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// 选中chkTime，控件设置可用，否则不可以
        /// </summary>
        /// <param name="checkState"></param>
        public void ChangeControlsEnabledByChkTime(bool checkState)
        {
            cbxHour.Enabled = checkState;
            cbxMin.Enabled = checkState;
            this.chkWhen.Enabled = checkState;

            txtTime.Enabled = checkState;
            cbxTime.Enabled = checkState;
            lblFaBu.Enabled = checkState;
            // The interval controls depend on both boxes. For example, with checkState false all
            // six controls turn off; with checkState true and chkWhen unchecked, only cbxHour,
            // cbxMin and chkWhen turn on.
            if (checkState)
            {
                txtTime.Enabled = chkWhen.Checked;
                cbxTime.Enabled = chkWhen.Checked;
                lblFaBu.Enabled = chkWhen.Checked;
            }
        }

        /// <summary>
        /// 选中chkWhen，控件设置可用，否则不可以
        /// </summary>
        /// <param name="checkState"></param>
        public void ChangeControlsEnabledByChkWhen(bool checkState)
        {
            txtTime.Enabled = checkState;
            cbxTime.Enabled = checkState;
            lblFaBu.Enabled = checkState;
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// 获取上下架的类型。
        /// </summary>
        /// <param name="cbxOnSellValue">上下架类型。</param>
        /// <returns>上下架的类型。</returns>
        private OnSellTaobaoViewEntity.OnSellTypeEnum GetOnSellTypeEnum(int cbxOnSellValue)
        {
            // The combo's value is mapped by number: 0, 1 and 2 map to the three types, and any
            // other number maps to None.
            switch (cbxOnSellValue)
            {
                case 0:
                    return OnSellTaobaoViewEntity.OnSellTypeEnum.ForSale;
                case 1:
                    return OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime;
                case 2:
                    return OnSellTaobaoViewEntity.OnSellTypeEnum.InStore;
                default:
                    return OnSellTaobaoViewEntity.OnSellTypeEnum.None;
            }
        }

        /// <summary>
        /// 定时上架的间隔类型。
        /// </summary>
        /// <param name="text">间隔的类型。</param>
        /// <returns>间隔类型。</returns>
        private OnSellTaobaoViewEntity.IntervalTypeEnum GetIntervalTypeEnum(string text)
        {
            // The first matching word wins and minutes are tested first; the cbxTime items contain
            // exactly one of the three words each.
            if (text.IndexOf("分钟") >= 0)
                return OnSellTaobaoViewEntity.IntervalTypeEnum.Minute;
            if (text.IndexOf("小时") >= 0)
                return OnSellTaobaoViewEntity.IntervalTypeEnum.Hour;
            if (text.IndexOf("天") >= 0)
                return OnSellTaobaoViewEntity.IntervalTypeEnum.Day;
            return OnSellTaobaoViewEntity.IntervalTypeEnum.None;
        }

        #endregion

        #region Event

        /// <summary>
        /// 预览修改数据。
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            var viewEntity = GetOnSellTaobaoViewEntity();
            OnSellTaobaoPresenter.OnPreviewChange(viewEntity);
        }

        /// <summary>
        /// 获取最新的上下架淘宝实体类。
        /// </summary>
        /// <returns>淘宝的上下架实体类。</returns>
        private OnSellTaobaoViewEntity GetOnSellTaobaoViewEntity()
        {
            // cbxOnSell.SelectedValue must not be null, so LoadOnSell must have bound a list
            // before preview or save.
            var onSellTaobaoViewEntity = new OnSellTaobaoViewEntity();
            //上下架
            onSellTaobaoViewEntity.OnSell = cbxOnSell.SelectedValue.ToString();
            //设置上下架类型
            onSellTaobaoViewEntity.OnSellType = GetOnSellTypeEnum(DataConvert.ToInt(cbxOnSell.SelectedValue));
            //设置UI展示数据源。
            onSellTaobaoViewEntity.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;

            //是否选择上下架为定时上架
            if (GetOnSellTypeEnum(DataConvert.ToInt(onSellTaobaoViewEntity.OnSell)) == OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime)
            {
                #region 日期


                // Formatting to a date string and parsing it back drops the time of day; hour and
                // minute are carried separately below.
                onSellTaobaoViewEntity.Date = DataConvert.ToDateTime(dtPickerDate.Value.ToString("yyyy-MM-dd"));
                onSellTaobaoViewEntity.ChangeType = OnSellTaobaoViewEntity.ChangeTypeEnum.NewDate;
                //设置时间
                onSellTaobaoViewEntity.EditHourAndMinute = chkTime.Checked;
                // The interval settings sit inside this block, so an unchecked chkTime also leaves
                // Interval unset even when chkWhen is checked.
                if (onSellTaobaoViewEntity.EditHourAndMinute)
                {
                    onSellTaobaoViewEntity.Hour = cbxHour.SelectedValue.ToString();
                    onSellTaobaoViewEntity.Minute = cbxMin.SelectedValue.ToString();

                    #endregion

                    #region 间隔


                    //设置间隔首次上架
                    onSellTaobaoViewEntity.Interval = chkWhen.Checked;
                    if (onSellTaobaoViewEntity.Interval)
                    {
                        // The interval count is passed on as trimmed raw text; it is not checked
                        // for being a number here.
                        onSellTaobaoViewEntity.IntervalNum = this.txtTime.Text.Trim();
                        onSellTaobaoViewEntity.IntervalType = GetIntervalTypeEnum(this.cbxTime.Text);
                    }

                    #endregion
                }
            }
            return onSellTaobaoViewEntity;
        }

        /// <summary>
        /// 重置所有修改数据。
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            OnSellTaobaoPresenter.OnResetChange();
        }

        /// <summary>
        /// 保存修改的数据。
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save asks for confirmation itself before building the entity; the presenter gets
            // control only after the user confirms.
            var userAsk = XtraMessageBox.Show("您确定要批量修改上架时间吗？", "批量修改提示",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (userAsk.Equals(DialogResult.OK))
            {
                var onSellTaobaoViewEntity = GetOnSellTaobaoViewEntity();
                OnSellTaobaoPresenter.OnSaveChange(onSellTaobaoViewEntity);
            }
        }

        /// <summary>
        /// 取消批量修改数据。
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnSellTaobaoPresenter.OnCloseView();
        }

        /// <summary>
        /// 选中chkTime，控件设置可用，否则不可以
        /// </summary>
        private void chkTime_CheckedChanged(object sender, EventArgs e)
        {
            // Both check-box handlers are wired only to CheckEdit controls in the designer, so the
            // cast does not yield null.
            var chks = sender as CheckEdit;
            OnSellTaobaoPresenter.OnClickChkTime(chks.Checked);
        }

        /// <summary>
        /// 选择chkWhen，控件设置可用，否则不可以
        /// </summary>
        private void chkWhen_CheckedChanged(object sender, EventArgs e)
        {
            var chks = sender as CheckEdit;
            OnSellTaobaoPresenter.OnClickChkWhen(chks.Checked);
        }

        /// <summary>
        /// 上下架类型切换。
        /// </summary>
        private void cbxOnSell_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            // The same mapping as in GetOnSellTaobaoViewEntity decides whether the date and time
            // controls are usable.
            OnSellTaobaoViewEntity.OnSellTypeEnum onSellTypeEnum = GetOnSellTypeEnum(DataConvert.ToInt(cbxOnSell.SelectedValue));
            switch (onSellTypeEnum)
            {
                case OnSellTaobaoViewEntity.OnSellTypeEnum.None:
                case OnSellTaobaoViewEntity.OnSellTypeEnum.ForSale:
                case OnSellTaobaoViewEntity.OnSellTypeEnum.InStore:
                    //如果是上下架或下架，设置时间控件为不可用的。
                    OnChangedCbxOnSell(false);
                    
                    break;
                case OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime:
                    //如果是定时上架，设置时间控件为可用的。
                    OnChangedCbxOnSell(true);
                    this.ChangeControlsEnabledByChkTime(this.chkTime.Checked);
                    this.ChangeControlsEnabledByChkWhen(this.chkWhen.Checked);
                    break;
            }
        }

        /// <summary>
        /// 获取cbxTime的文本值对应的枚举。
        /// </summary>
        /// <param name="cbxTimeText">cbxTime的文本值。</param>
        /// <returns>间隔类型枚举。</returns>
        private OnSellTaobaoViewEntity.IntervalTypeEnum GetCbxTimeValue(string cbxTimeText)
        {
            // Unlike GetIntervalTypeEnum, all three tests run and a later match overrides an
            // earlier one; for the three cbxTime items the result is the same.
            var intervalValue = OnSellTaobaoViewEntity.IntervalTypeEnum.None;
            if (cbxTimeText.IndexOf("分钟") >= 0)
                intervalValue = OnSellTaobaoViewEntity.IntervalTypeEnum.Minute;
            if (cbxTimeText.IndexOf("小时") >= 0)
                intervalValue = OnSellTaobaoViewEntity.IntervalTypeEnum.Hour;
            if (cbxTimeText.IndexOf("天") >= 0)
                intervalValue = OnSellTaobaoViewEntity.IntervalTypeEnum.Day;
            return intervalValue;
        }

        /// <summary>
        /// 改变上下架的下拉列表中的状态。
        /// </summary>
        /// <param name="isSaleOnTime"></param>
        private void OnChangedCbxOnSell(bool isSaleOnTime)
        {
            //定时上架时时间控件可用，否则不可用。
            rdoNewDate.Enabled = isSaleOnTime;
            // lblFaBu is not changed here; only the two check-box methods change it.
            dtPickerDate.Enabled = isSaleOnTime;
            chkTime.Enabled = isSaleOnTime;
            cbxHour.Enabled = isSaleOnTime;
            cbxMin.Enabled = isSaleOnTime;
            chkWhen.Enabled = isSaleOnTime;
            txtTime.Enabled = isSaleOnTime;
            cbxTime.Enabled = isSaleOnTime;
        }

        /// <summary>
        /// 将全角数字转为半角数字。
        /// </summary>
        private void txtDay_EditValueChanged(object sender, EventArgs e)
        {
            // Assigning only when the text differs stops the loop: setting Text raises
            // EditValueChanged again, and the second pass finds nothing to convert.
            string strNew = ToDBC(txtDay.Text);
            if (strNew != txtDay.Text)
                txtDay.Text = strNew;
        }

        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            //半角空格的值，在ASCII中为32（Decimal）  
            //全角空格为12288，半角空格为32  
            //其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248 
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // For example, the full-width digit five is 65301, and 65301 - 65248 = 53, the
                // ASCII digit '5'. Characters outside 65281 to 65374 other than the full-width
                // space are left unchanged.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }
        #endregion
    }
}
