/*
 * Provides the dialog for batch-editing the merchant codes of a set of items, with the work done
 * by an ICodeTaobaoPresenter that this view calls into and that calls back through UpdateView,
 * ShowChangeResult and AskUser. Four radio buttons choose the edit mode. Each mode's click handler
 * builds a fresh user control, docks it in pnlMain and copies the editors found in that control's
 * Tag array, by position, into this form's fields. Preview and Save read those fields for the
 * checked mode into a CodeTaobaoViewEntity, together with the grid's item list, and pass it to the
 * presenter.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
/******************************
 * 功能:商品商家编码批量修改
 ******************************/
namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// Editor fields are not created by InitializeComponent; they point into whichever mode control
    /// was built last, so they are null until that mode's click handler has run.
    /// </summary>
    internal class CodeTaobaoView : DevExpress.XtraEditors.XtraForm, ICodeTaobaoView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// The current instance of each mode's control; a click on a mode replaces the stored
        /// instance with a new, empty one.
        /// </summary>
        private Code_EditAllPaipaiUC _editAll;
        private Code_EditForAddPaipaiUC _editForAdd;
        private Code_EditPaipaiUC _edit;
        private Code_FindReplacePaipaiUC _findReplace;

        /// <summary>
        /// 替换全部用
        /// </summary>
        private DevExpress.XtraEditors.TextEdit replaceAll;
        /// <summary>
        /// Filled from _editAll.Tag[1] in rdoUseNewContent_Click; replaceAll is Tag[0].
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit replaceAllEditSellProCode;

        /// <summary>
        /// 首尾加码使用
        /// </summary>
        private DevExpress.XtraEditors.TextEdit prefix;
        /// <summary>
        /// Filled from _editForAdd.Tag[1]; prefix is Tag[0].
        /// </summary>
        private DevExpress.XtraEditors.TextEdit suffix;
        /// <summary>
        /// Filled from _editForAdd.Tag[2].
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit editForAddEditSellProCode;
        /// <summary>
        /// 限定增加
        /// </summary>
        private DevExpress.XtraEditors.TextEdit itemCodePrefix;
        /// <summary>
        /// This group is filled from _edit.Tag in rdoEdit_Click. The Tag order is prefix, suffix
        /// count, suffix start, group, separator, sell suffix start, sell suffix count, checkbox;
        /// it is not the order these fields are declared in.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit itemCodeSuffixCount;
        private DevExpress.XtraEditors.SpinEdit itemCodeSuffix;
        private DevExpress.XtraEditors.TextEdit sellProCodeSeparator;
        private DevExpress.XtraEditors.SpinEdit sellProCodeSuffixCount;
        private DevExpress.XtraEditors.SpinEdit sellProCodeSuffix;
        /// <summary>
        /// Enabled state is flipped by chkEditSellProCode_CheckedChanged each time the checkbox
        /// changes.
        /// </summary>
        private System.Windows.Forms.GroupBox grpSellProCode;
        private DevExpress.XtraEditors.CheckEdit editEditSellProCode;

        /// <summary>
        /// 查找并替换
        /// </summary>
        private DevExpress.XtraEditors.TextEdit find;
        private DevExpress.XtraEditors.TextEdit replace;
        /// <summary>
        /// Filled from _findReplace.Tag[2]; find, replace and ignoreCase are Tag[0], Tag[1] and
        /// Tag[3].
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit findReplaceEditSellProCode;
        private DevExpress.XtraEditors.CheckEdit ignoreCase;


        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private Panel palBatchEdit;
        /// <summary>
        /// Bound to the presenter's List&lt;BatchItemViewEntity&gt;, and that same list is sent
        /// back to the presenter as SourceViewEntityList.
        /// </summary>
        private DataGridView dgvItems;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private TabControl tabEdit;
        private TabPage tabPageEdit;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DataGridViewTextBoxColumn itemName;
        private DataGridViewTextBoxColumn currentValue;
        private DataGridViewTextBoxColumn editedValue;
        private DataGridViewTextBoxColumn itemId;

        #region IView
        /// <summary>
        /// Must be set before the dialog is shown, because the preview and save handlers call it
        /// without a null check.
        /// </summary>
        public ICodeTaobaoPresenter CodeTaobaoPresenter
        {
            get;set;
        }

        public CodeTaobaoView()
        {
            InitializeComponent();
        }

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // rdoEdit is checked in the designer, so the Edit-mode control is built before the
            // form appears.
            rdoEdit_Click(null, null);
            // Modal, so this call returns only after the form closes.
            this.ShowDialog();
        }

        public void IntialView(IList<BatchItemViewEntity> itemViews)
        {
            if (itemViews == null)
            {
                return;
            }
            // With 5 items the label reads "您当前批量修改5个商品"; a null list leaves the label and grid
            // untouched.
            lblNumsMessage.Text = "您当前批量修改" + itemViews.Count + "个商品";
            UpdateView(itemViews);
        }

        /// <summary>
        /// Clears the previewed result of every item and redraws the grid, then re-adds the stored
        /// control for the checked mode. It does not build a new one, so the inputs keep whatever
        /// that instance holds.
        /// </summary>
        public void ResetChange()
        {
            // Reads the list already bound to the grid, so the reset acts on the same objects the
            // presenter received.
            var source = dgvItems.DataSource as List<BatchItemViewEntity>;
            foreach (var item in source)
            {
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }
            UpdateView(source);
            pnlMain.Controls.Clear();
            if (rdoFindAndReplace.Checked)
            {
                pnlMain.Controls.Add(_findReplace);
            }
            else if (rdoEdit.Checked)
            {
                pnlMain.Controls.Add(_edit);
            }
            else if (rdoAddHeadAndFoot.Checked)
            {
                pnlMain.Controls.Add(_editForAdd);
            }
            else if (rdoUseNewContent.Checked)
            {
                pnlMain.Controls.Add(_editAll);
            }
        }

        /// <summary>
        /// Rebinds the grid to the given items, colours each row by its edit state and hides the
        /// bookkeeping columns.
        /// </summary>
        public void UpdateView(IList<Renrafen.Tool.ComModule.Batch.ViewEntity.BatchItemViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            // Binding an empty list first makes the grid rebind even when the caller passes back
            // the same list instance it already shows, so edited values and states reach the
            // screen.
            dgvItems.DataSource = new List<Renrafen.Tool.ComModule.Batch.ViewEntity.BatchItemViewEntity>();
            dgvItems.DataSource = items;
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                 // Expects every row's EditState cell to hold an EditStateEnum.
                 var state = (EditStateEnum)row.Cells["EditState"].Value;
                 switch (state)
                 {
                     // None is shown in black, Success in blue and Fail in red; any other value
                     // keeps the row's current colour.
                     case EditStateEnum.None:
                         row.DefaultCellStyle.ForeColor = Color.Black;
                         break;
                     case EditStateEnum.Success:
                         row.DefaultCellStyle.ForeColor = Color.Blue;
                         break;
                     case EditStateEnum.Fail:
                         row.DefaultCellStyle.ForeColor = Color.Red;
                         break;
                     default:
                         break;
                 }
            }
            // These columns are looked up by name, so the bound entity must expose EditState and
            // ShopId, and itemId matches the designer column's name.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        public void ShowChangeResult(string errorInfo)
        {
            // Text from the presenter, shown in red at the bottom of the edit tab.
            lblError.Text = errorInfo;
        }

        public bool AskUser(string message)
        {
            var dialog = DevExpress.XtraEditors.XtraMessageBox.Show(
                         message,
                        "批量修改提示",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
            // True only for OK; Cancel or closing the box gives false.
            return dialog.Equals(DialogResult.OK);
        }

        public void CloseView()
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// <para>预览</para>
        /// <para>功能：根据填写内容产生修改后的商品</para>
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">EventArgs</param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Clears the previous message so any text shown afterwards comes from this preview.
            lblError.Text = string.Empty;
            CodeTaobaoPresenter.OnPreviewChange(GetCodeTaobaoViewEntity());
        }
        /// <summary>
        /// 获取实体信息
        /// </summary>
        /// <returns>实体信息</returns>
        private CodeTaobaoViewEntity GetCodeTaobaoViewEntity()
        {
            // Only the members for the checked mode are set; members of the other modes keep their
            // defaults.
            CodeTaobaoViewEntity view = new CodeTaobaoViewEntity();
            //查找并替换
            if (rdoFindAndReplace.Checked)
            {
                view.ChangeType = CodeTaobaoViewEntity.CodeChangeTypeEnum.FindAndReplace;
                view.FindText = find.Text;
                view.ReplaceText = replace.Text;
                view.EditSellProCode = findReplaceEditSellProCode.Checked;
                view.IgnoreCase = ignoreCase.Checked;
            }
            //重新产生
            else if (rdoEdit.Checked)
            {
                view.ChangeType = CodeTaobaoViewEntity.CodeChangeTypeEnum.Edit;
                // The prefix and separator are trimmed, but find, replace, head, tail and new-code
                // texts are passed as typed, so their spaces count.
                view.ItemCodePrefix = itemCodePrefix.Text.Trim();
                // SpinEdit values are decimals and are passed through unconverted.
                view.ItemCodeSuffixCount = itemCodeSuffixCount.Value;
                view.ItemCodeSuffix = itemCodeSuffix.Value;

                view.EditSellProCode = editEditSellProCode.Checked;
                view.SellProCodeSeparator = sellProCodeSeparator.Text.Trim();
                view.SellProCodeSuffixCount = sellProCodeSuffixCount.Value;
                view.SellProCodeSuffix = sellProCodeSuffix.Value;
            }
            //首尾添加新值
            else if(rdoAddHeadAndFoot.Checked)
            {
                view.ChangeType = CodeTaobaoViewEntity.CodeChangeTypeEnum.Add;
                view.Prefix = prefix.Text;
                view.Suffix = suffix.Text;
                view.EditSellProCode = editForAddEditSellProCode.Checked;
            }  //直接替换
            else if(rdoUseNewContent.Checked)
            {
                view.ChangeType = CodeTaobaoViewEntity.CodeChangeTypeEnum.ReplaceAll;
                view.NewCode = replaceAll.Text;
                view.EditSellProCode = replaceAllEditSellProCode.Checked;
            }
            // Null if the grid is bound to anything other than a List<BatchItemViewEntity>.
            view.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;
            return view;
        }
        /// <summary>
        /// <para>重置</para>
        /// <para>功能：恢复当前商品列表至修改前</para>
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">EventArgs</param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            // Rebuilds the checked mode's control so its inputs are empty. ResetChange then clears
            // the grid and re-adds that new instance.
            lblError.Text = string.Empty;
            //查找并替换
            if (rdoFindAndReplace.Checked)
            {
                rdoFindAndReplace_Click(null, null);
            }
            //批量重新设置
            else if (rdoEdit.Checked)
            {
                rdoEdit_Click(null, null);
            }
            //首尾添加
            else if (rdoAddHeadAndFoot.Checked)
            {
                rdoAddHeadAndFoot_Click(null, null);
            }  //直接替换
            else if (rdoUseNewContent.Checked)
            {
                rdoUseNewContent_Click(null,null);
            }
            ResetChange();
        }
        /// <summary>
        /// <para>保存</para>
        /// <para>功能：预览后，确认可以执行该操作再执行</para>
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">EventArgs</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // OnSaveChange gets a new entity built from the current inputs, not the previewed
            // result, and is called only when the user answers OK.
            lblError.Text = string.Empty;
            var dialog = DevExpress.XtraEditors.XtraMessageBox.Show(
                         "您确定要批量修改商家编码吗？",
                        "批量修改提示",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question);
            if (dialog.Equals(DialogResult.OK))
            {
                CodeTaobaoPresenter.OnSaveChange(GetCodeTaobaoViewEntity());
            }
        }
        /// <summary>
        /// <para>取消</para>
        /// <para>功能：取消此次修改,退出。</para>
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">EventArgs</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling the presenter.
            this.Close();
        }

        /// <summary>
        /// 同步销售代码
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">EventArgs</param>
        private void chkEditSellProCode_CheckedChanged(object sender, EventArgs e)
        {
            // Flips instead of reading Checked, so the group is in step with the checkbox only if
            // its starting enabled state is the opposite of what a check should give.
            grpSellProCode.Enabled = !grpSellProCode.Enabled;
        }
        /// <summary>
        /// 键盘处理-负数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numItemCodeSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallowing '-' keeps negative numbers from being typed into the suffix start.
            if (e.KeyChar == '-')
                e.Handled = true;
        }
        /// <summary>
        /// 键盘处理-负数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numSellProCodeSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rule for the sell-code suffix start.
            if (e.KeyChar == '-')
                e.Handled = true;
        }
        /// <summary>
        /// 编程验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numItemCodeSuffixCount_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Cancelling EditValueChanging keeps the old value. For the item suffix count only 1
            // to 9 is accepted, so typing 12 or 0 is rejected.
            string value = e.NewValue.ToString();
            int iValue = DataConvert.ToInt(value);
            if (iValue < 1 || iValue > 9)
                e.Cancel = true;
        }
        /// <summary>
        /// 编程验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numSellProCodeSuffixCount_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            string value = e.NewValue.ToString();
            int iValue = DataConvert.ToInt(value);
            // The sell-code suffix count accepts 0 to 9, so unlike the item count it may be zero.
            if (iValue < 0 || iValue > 9)
                e.Cancel = true;
        }
        /// <summary>
        /// 编程验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numItemCodeSuffix_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            string value = e.NewValue.ToString();
            int iValue = DataConvert.ToInt(value);
            // The item suffix start accepts 0 to 10000; 10001 is rejected.
            if (iValue < 0 || iValue > 10000)
                e.Cancel = true;
        }
        /// <summary>
        /// 获取添加头尾文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoAddHeadAndFoot_Click(object sender, EventArgs e)
        {
            // Each mode handler empties the host panel, builds a new control, fills the panel with
            // it and takes its editors from Tag by position.
            pnlMain.Controls.Clear();
            _editForAdd = new Code_EditForAddPaipaiUC();
            pnlMain.Controls.Add(_editForAdd);
            _editForAdd.Dock = DockStyle.Fill;
            var views = _editForAdd.Tag as Control[];
            // With fewer than three controls in Tag, the fields keep their previous references, or
            // null if this mode was never built, and GetCodeTaobaoViewEntity reads those.
            if (views != null && views.Length >= 3)
            {
                prefix = views[0] as DevExpress.XtraEditors.TextEdit;
                suffix = views[1] as DevExpress.XtraEditors.TextEdit;
                editForAddEditSellProCode = views[2] as DevExpress.XtraEditors.CheckEdit;
            }
        }
        /// <summary>
        /// 查找并替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoFindAndReplace_Click(object sender, EventArgs e)
        {
            // Needs at least four controls in Tag: find, replace, the sell-code checkbox and the
            // ignore-case checkbox.
            pnlMain.Controls.Clear();
            _findReplace = new Code_FindReplacePaipaiUC();
            pnlMain.Controls.Add(_findReplace);
            _findReplace.Dock = DockStyle.Fill;
            var views = _findReplace.Tag as Control[];
            if (views != null && views.Length >= 4)
            {
                find = views[0] as DevExpress.XtraEditors.TextEdit;
                replace = views[1] as DevExpress.XtraEditors.TextEdit;
                findReplaceEditSellProCode = views[2] as DevExpress.XtraEditors.CheckEdit;
                ignoreCase = views[3] as DevExpress.XtraEditors.CheckEdit;
            }
        }
        /// <summary>
        /// 替换全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoUseNewContent_Click(object sender, EventArgs e)
        {
            // Needs at least two controls in Tag: the new code text and the sell-code checkbox.
            pnlMain.Controls.Clear();
            _editAll = new Code_EditAllPaipaiUC();
            pnlMain.Controls.Add(_editAll);
            _editAll.Dock = DockStyle.Fill;
            var views = _editAll.Tag as Control[];
            if (views != null && views.Length >= 2)
            {
                replaceAll = views[0] as DevExpress.XtraEditors.TextEdit;
                replaceAllEditSellProCode = views[1] as DevExpress.XtraEditors.CheckEdit;
            }
        }
        /// <summary>
        /// 重新设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoEdit_Click(object sender, EventArgs e)
        {
            // Needs at least eight controls in Tag; the handlers below are attached to the new
            // instance's editors each time this mode is built.
            pnlMain.Controls.Clear();
            _edit = new Code_EditPaipaiUC();
            pnlMain.Controls.Add(_edit);
            _edit.Dock = DockStyle.Fill;
            var views = _edit.Tag as Control[];
            if (views != null && views.Length >= 8)
            {
                itemCodePrefix = views[0] as DevExpress.XtraEditors.TextEdit;
                itemCodeSuffixCount = views[1] as DevExpress.XtraEditors.SpinEdit;
                itemCodeSuffix = views[2] as DevExpress.XtraEditors.SpinEdit;

                grpSellProCode = views[3] as GroupBox;
                sellProCodeSeparator = views[4] as DevExpress.XtraEditors.TextEdit;
                sellProCodeSuffix = views[5] as DevExpress.XtraEditors.SpinEdit;
                sellProCodeSuffixCount = views[6] as DevExpress.XtraEditors.SpinEdit;
                editEditSellProCode = views[7] as DevExpress.XtraEditors.CheckEdit;
                // The checkbox toggles the sell-code group, the KeyPress handlers block '-', and
                // the EditValueChanging handlers enforce the count and start ranges.
                editEditSellProCode.CheckedChanged += chkEditSellProCode_CheckedChanged;
                itemCodeSuffix.KeyPress += numItemCodeSuffix_KeyPress;
                sellProCodeSuffix.KeyPress += numSellProCodeSuffix_KeyPress;
                itemCodeSuffixCount.EditValueChanging += numItemCodeSuffixCount_EditValueChanging;
                sellProCodeSuffixCount.EditValueChanging += numSellProCodeSuffixCount_EditValueChanging;
                itemCodeSuffix.EditValueChanging += numItemCodeSuffix_EditValueChanging;
            }
        }

        /// <summary>
        /// 使用新内容
        /// </summary>
        private System.Windows.Forms.RadioButton rdoUseNewContent;
        /// <summary>
        /// 首尾添加新内容
        /// </summary>
        private System.Windows.Forms.RadioButton rdoAddHeadAndFoot;
        /// <summary>
        /// 重新设置
        /// </summary>
        private System.Windows.Forms.RadioButton rdoEdit;
        /// <summary>
        /// 查找并替换
        /// </summary>
        private System.Windows.Forms.RadioButton rdoFindAndReplace;
        /// <summary>
        /// Holds the control of the selected edit mode; the mode handlers and ResetChange clear it
        /// and then add the current control.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlMain;        

        /// <summary>
        /// Disposes the designer's components; the mode controls are disposed with the form only
        /// while they are in pnlMain.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit = new System.Windows.Forms.Panel();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new System.Windows.Forms.TabControl();
            this.tabPageEdit = new System.Windows.Forms.TabPage();
            this.rdoUseNewContent = new System.Windows.Forms.RadioButton();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.rdoAddHeadAndFoot = new System.Windows.Forms.RadioButton();
            this.rdoEdit = new System.Windows.Forms.RadioButton();
            this.rdoFindAndReplace = new System.Windows.Forms.RadioButton();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(448, 509);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(360, 509);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 1;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(272, 509);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 0;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new System.Drawing.Point(18, 178);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new System.Drawing.Size(0, 14);
            this.lblGridInfo.TabIndex = 4;
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.Controls.Add(this.dgvItems);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new System.Drawing.Point(12, 13);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 490);
            this.palBatchEdit.TabIndex = 5;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AllowUserToResizeRows = false;
            this.dgvItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.itemName,
            this.currentValue,
            this.editedValue,
            this.itemId});
            this.dgvItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvItems.Location = new System.Drawing.Point(6, 5);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 18;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new System.Drawing.Size(595, 139);
            this.dgvItems.TabIndex = 7;
            // 
            // itemName
            // 
            this.itemName.DataPropertyName = "itemName";
            this.itemName.HeaderText = "商品名称";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // currentValue
            // 
            this.currentValue.DataPropertyName = "currentValue";
            this.currentValue.HeaderText = "当前值";
            this.currentValue.Name = "currentValue";
            this.currentValue.ReadOnly = true;
            // 
            // editedValue
            // 
            this.editedValue.DataPropertyName = "editedValue";
            this.editedValue.HeaderText = "修改后值";
            this.editedValue.Name = "editedValue";
            this.editedValue.ReadOnly = true;
            // 
            // itemId
            // 
            this.itemId.DataPropertyName = "itemId";
            this.itemId.HeaderText = "商品编号";
            this.itemId.Name = "itemId";
            this.itemId.ReadOnly = true;
            this.itemId.Visible = false;
            // 
            // lblNumsMessage
            // 
            this.lblNumsMessage.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new System.Drawing.Point(3, 167);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEdit.Controls.Add(this.tabPageEdit);
            this.tabEdit.Location = new System.Drawing.Point(8, 191);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedIndex = 0;
            this.tabEdit.Size = new System.Drawing.Size(601, 297);
            this.tabEdit.TabIndex = 8;
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.BackColor = System.Drawing.Color.White;
            this.tabPageEdit.Controls.Add(this.rdoUseNewContent);
            this.tabPageEdit.Controls.Add(this.pnlMain);
            this.tabPageEdit.Controls.Add(this.rdoAddHeadAndFoot);
            this.tabPageEdit.Controls.Add(this.rdoEdit);
            this.tabPageEdit.Controls.Add(this.rdoFindAndReplace);
            this.tabPageEdit.Controls.Add(this.renrafenLabel1);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Location = new System.Drawing.Point(4, 21);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(593, 272);
            this.tabPageEdit.TabIndex = 0;
            this.tabPageEdit.Text = "商家编码";
            // 
            // rdoUseNewContent
            // 
            this.rdoUseNewContent.AutoSize = true;
            this.rdoUseNewContent.Location = new System.Drawing.Point(326, 6);
            this.rdoUseNewContent.Name = "rdoUseNewContent";
            this.rdoUseNewContent.Size = new System.Drawing.Size(85, 18);
            this.rdoUseNewContent.TabIndex = 123;
            this.rdoUseNewContent.Text = "使用新内容";
            this.rdoUseNewContent.UseVisualStyleBackColor = true;
            this.rdoUseNewContent.Click += new System.EventHandler(this.rdoUseNewContent_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Appearance.Options.UseBackColor = true;
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Location = new System.Drawing.Point(2, 29);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(588, 212);
            this.pnlMain.TabIndex = 125;
            // 
            // rdoAddHeadAndFoot
            // 
            this.rdoAddHeadAndFoot.AutoSize = true;
            this.rdoAddHeadAndFoot.Location = new System.Drawing.Point(199, 6);
            this.rdoAddHeadAndFoot.Name = "rdoAddHeadAndFoot";
            this.rdoAddHeadAndFoot.Size = new System.Drawing.Size(109, 18);
            this.rdoAddHeadAndFoot.TabIndex = 122;
            this.rdoAddHeadAndFoot.Text = "首尾添加新内容";
            this.rdoAddHeadAndFoot.UseVisualStyleBackColor = true;
            this.rdoAddHeadAndFoot.Click += new System.EventHandler(this.rdoAddHeadAndFoot_Click);
            // 
            // rdoEdit
            // 
            this.rdoEdit.AutoSize = true;
            this.rdoEdit.Checked = true;
            this.rdoEdit.Location = new System.Drawing.Point(7, 6);
            this.rdoEdit.Name = "rdoEdit";
            this.rdoEdit.Size = new System.Drawing.Size(73, 18);
            this.rdoEdit.TabIndex = 121;
            this.rdoEdit.TabStop = true;
            this.rdoEdit.Text = "重新设置";
            this.rdoEdit.UseVisualStyleBackColor = true;
            this.rdoEdit.Click += new System.EventHandler(this.rdoEdit_Click);
            // 
            // rdoFindAndReplace
            // 
            this.rdoFindAndReplace.AutoSize = true;
            this.rdoFindAndReplace.Location = new System.Drawing.Point(99, 6);
            this.rdoFindAndReplace.Name = "rdoFindAndReplace";
            this.rdoFindAndReplace.Size = new System.Drawing.Size(85, 18);
            this.rdoFindAndReplace.TabIndex = 120;
            this.rdoFindAndReplace.Text = "查找并替换";
            this.rdoFindAndReplace.UseVisualStyleBackColor = true;
            this.rdoFindAndReplace.Click += new System.EventHandler(this.rdoFindAndReplace_Click);
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.Location = new System.Drawing.Point(0, 0);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = false;
            this.renrafenLabel1.Size = new System.Drawing.Size(0, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 102;
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(7, 247);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(536, 509);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CodeTaobaoView
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 536);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.lblGridInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CodeTaobaoView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商家编码";
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        /// <summary>
        /// Wired to btnCancel_Click, which closes the form.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnCancel;

    }
}
