/*
 * Runs a modal batch-edit dialog for item merchant codes. A grid lists the bound items with their
 * current and edited values, and four radio buttons pick how codes change. Each radio handler
 * swaps a fresh user control into pnlMain and caches that control's inner editors, taken from its
 * Tag array, in fields. Preview and Save read only the active mode's cached editors into a
 * CodePaipaiViewEntity, together with the bound item list, and pass it to the presenter. The
 * public members refresh and recolour the grid, show an error text, ask for confirmation and close
 * the form, so a mode control must exist before Preview or Save reads its fields.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using DataConvert = Renrafen.CommonUtil.DataConvert;
using System.Windows.Forms;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 描述：拍拍批量修改商家编码界面实现类
    /// 时间： 2011-01-07 09:43:29
    /// </summary>
    internal partial class CodePaipaiView : XtraForm, ICodePaipaiView, IViewBase
    {
        /// <summary>
        /// 用户界面
        /// </summary>
        private Code_EditAllPaipaiUC _editAll;

        /// <summary>
        /// 用户界面
        /// </summary>
        private Code_EditForAddPaipaiUC _editForAdd;

        /// <summary>
        /// 用户界面
        /// </summary>
        private Code_EditPaipaiUC _edit;

        /// <summary>
        /// 用户界面
        /// </summary>
        private Code_FindReplacePaipaiUC _findReplace;

        /// <summary>
        /// 提供事件输入质检信息以及数据格式化操作
        /// </summary>
        public ICodePaipaiPresenter CodePaipaiPresenter { get; set; }

        /// <summary>
        /// 全部替代内容
        /// </summary>
        private TextEdit replaceAll;

        /// <summary>
        /// 全部替代  是否修改商家编码后缀
        /// </summary>
        private CheckEdit replaceAllEditSellProCode;

        /// <summary>
        /// 首尾添加新内容  商家编码时
        /// </summary>
        private TextEdit prefix;

        /// <summary>
        /// 首尾添加新内容  商家编码时
        /// </summary>
        private TextEdit suffix;

        /// <summary>
        /// 首尾添加新内容  商家编码时是否修改商家编码后缀
        /// </summary>
        private CheckEdit editForAddEditSellProCode;

        /// <summary>
        /// 商品编码前缀
        /// </summary>
        private TextEdit itemCodePrefix;

        /// <summary>
        /// 商品编码移除后缀个数
        /// </summary>
        private SpinEdit itemCodeSuffixCount;

        /// <summary>
        /// 商品编码添加后缀
        /// </summary>
        private SpinEdit itemCodeSuffix;

        /// <summary>
        /// 商家编码后缀分隔符
        /// </summary>
        private TextEdit sellProCodeSeparator;

        /// <summary>
        /// 商家编码后缀删除个数
        /// </summary>
        private SpinEdit sellProCodeSuffixCount;

        /// <summary>
        /// 商家编码后缀添加
        /// </summary>
        private SpinEdit sellProCodeSuffix;

        /// <summary>
        /// 修改商家编码GroupBox
        /// </summary>
        private GroupBox grpSellProCode;

        /// <summary>
        /// 修改商家编码后缀
        /// </summary>
        private CheckEdit editEditSellProCode;

        /// <summary>
        /// 查找和替换  查找内容
        /// </summary>
        private TextEdit find;

        /// <summary>
        /// 查找和替换  替换内容
        /// </summary>
        private TextEdit replace;

        /// <summary>
        /// 查找和替换  是否修改商家编码后缀
        /// </summary>
        private CheckEdit findReplaceEditSellProCode;

        /// <summary>
        /// 查找和替换  是否忽略大小写
        /// </summary>
        private CheckEdit ignoreCase;

        /// <summary>
        /// 构造默认视图
        /// </summary>
        public CodePaipaiView()
        {
            // Builds the designer controls only; the mode panel stays empty until ShowView runs.
            InitializeComponent();
        }
        /// <summary>
        /// 描述：在视图上显示视图界面
        /// </summary>
        public void ShowView()
        {
            //设置界面ICON
            this.Icon = ToolServer.ToolBoxIcon;
            // Builds the "重新设置" control before the form appears, because rdoEdit starts checked
            // and Preview and Save read the fields this call fills.
            rdoEdit_Click(null, null);
            // Modal, so this call returns only after the form closes.
            ShowDialog();
        }

        /// <summary>
        /// 描述：根据List初始化界面
        /// </summary>
        /// <param name="itemViews">集合类</param>
        public void IntialView(IList<BatchItemViewEntity> itemViews)
        {
            // A null list leaves both the count message and the grid untouched.
            if (itemViews == null)
            {
                return;
            }
            // Example: a list of 3 items gives "您当前批量修改3个商品".
            lblNumsMessage.Text = string.Concat("您当前批量修改", itemViews.Count, "个商品");
            // Binds the same list instance that GetCodePaipaiViewEntity later hands to the
            // presenter.
            UpdateView(itemViews);
        }

        /// <summary>
        /// 描述：重置文本框信息 适用于第二次单击预览按钮后重置界面数据
        /// </summary>
        public void ResetChange()
        {
            // Reads back the list that UpdateView bound. The entities are changed in place, so any
            // other holder of this list sees the cleared values too.
            var resetList = dgvItems.DataSource as List<BatchItemViewEntity>;
            foreach (BatchItemViewEntity itemViewEntity in resetList)
            {
                // Clearing both fields and rebinding turns every row back to black and empties the
                // edited-value column.
                itemViewEntity.EditedValue = string.Empty;
                itemViewEntity.EditState = EditStateEnum.None;
            }
            UpdateView(resetList);

            // Re-adds the field instance of the checked mode. After btnReSet this is the new
            // control its radio handler has just created.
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
        /// 描述：根据集合刷新界面信息 修改商品属性后调用该方法
        /// </summary>
        /// <param name="items">集合对象</param>
        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            // A null list keeps the previous binding and colours.
            if (items == null)
            {
                return;
            }
			// Binding a throwaway empty list first makes the next line rebuild the rows even when
			// items is the list already bound, for example after ResetChange edits entities in
			// place.
			dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = items;
            // Colours each row from its entity's EditState: None is black, Success is blue and
            // Fail is red. Any other value keeps the row's current colour.
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                EditStateEnum enumValue = (EditStateEnum)row.Cells["EditState"].Value;
                switch (enumValue)
                {
                    case EditStateEnum.None:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        break;
                    case EditStateEnum.Success:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                        break;
                    case EditStateEnum.Fail:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        break;
                }
            }
            // Rebinding regenerates the entity's columns, so these three must be hidden again
            // after every bind. The designer's Visible=false on itemId alone does not last.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 描述：显示错误信息
        /// </summary>
        /// <param name="errorInfo"></param>
        public void ShowChangeResult(string errorInfo)
        {
            // The text stays until the next Preview, Save or Reset clears it.
            lblError.Text = errorInfo;
        }

        /// <summary>
        /// 描述：询问信息 例如是否确认修改商品名称
        /// </summary>
        /// <param name="message">询问信息</param>
        /// <returns>用户交互选择</returns>
        public bool AskUser(string message)
        {
            // Button1 (OK) is the default, so pressing Enter confirms.
            DialogResult dialogResult = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // True only for OK. Cancel or closing the box gives false.
            return dialogResult.Equals(System.Windows.Forms.DialogResult.OK);
        }

        /// <summary>
        /// 描述：关闭承载界面
        /// </summary>
        public void CloseView()
        {
            Close();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Clears the last error first, so any message shown afterwards comes from this
            // preview.
            lblError.Text = string.Empty;
            // The entity is rebuilt from the editors on every click, so the presenter always sees
            // the current input.
            CodePaipaiPresenter.OnPreviewChange(GetCodePaipaiViewEntity());
        }

        /// <summary>
        /// 描述： 获取商家编码拍拍界面实体
        /// </summary>
        /// <returns></returns>
        private CodePaipaiViewEntity GetCodePaipaiViewEntity()
        {
            // Only the checked mode's fields are set. The other modes' properties keep their
            // defaults.
            CodePaipaiViewEntity viewEntity = new CodePaipaiViewEntity();
            if (rdoFindAndReplace.Checked)
            {
                viewEntity.ChangeType = CodePaipaiViewEntity.CodeChangeTypeEnum.FindAndReplace;
                // Find, replace, prefix, suffix and new-code text are passed untrimmed, so leading
                // or trailing spaces count. Only the Edit mode trims its text inputs.
                viewEntity.FindText = find.Text;
                viewEntity.ReplaceText = replace.Text;
                viewEntity.EditSellProCode = findReplaceEditSellProCode.Checked;
                viewEntity.IgnoreCase = ignoreCase.Checked;
            }
            else if (rdoEdit.Checked)
            {
                viewEntity.ChangeType = CodePaipaiViewEntity.CodeChangeTypeEnum.Edit;
                viewEntity.ItemCodePrefix = itemCodePrefix.Text.Trim();
                // The SpinEdit values are already limited by the EditValueChanging handlers: 1 to
                // 9 for itemCodeSuffixCount, 0 to 9 for sellProCodeSuffixCount and 0 to 10000 for
                // itemCodeSuffix.
                viewEntity.ItemCodeSuffixCount = itemCodeSuffixCount.Value;
                viewEntity.ItemCodeSuffix = itemCodeSuffix.Value;
                viewEntity.EditSellProCode = editEditSellProCode.Checked;
                viewEntity.SellProCodeSeparator = sellProCodeSeparator.Text.Trim();
                viewEntity.SellProCodeSuffixCount = sellProCodeSuffixCount.Value;
                viewEntity.SellProCodeSuffix = sellProCodeSuffix.Value;
            }
            else if (rdoAddHeadAndFoot.Checked)
            {
                viewEntity.ChangeType = CodePaipaiViewEntity.CodeChangeTypeEnum.Add;
                viewEntity.Prefix = prefix.Text;
                viewEntity.Suffix = suffix.Text;
                viewEntity.EditSellProCode = editForAddEditSellProCode.Checked;
            }
            else if (rdoUseNewContent.Checked)
            {
                viewEntity.ChangeType = CodePaipaiViewEntity.CodeChangeTypeEnum.ReplaceAll;
                viewEntity.NewCode = replaceAll.Text;
                viewEntity.EditSellProCode = replaceAllEditSellProCode.Checked;
            }
            // Passes the bound list itself, not a copy. The cast gives null if the grid is bound
            // to an IList that is not a List<BatchItemViewEntity>.
            viewEntity.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;
            return viewEntity;
        }

        /// <summary>
        /// Resets in two steps: the checked mode's radio handler replaces its control with a fresh,
        /// empty one, then ResetChange clears the grid edits and re-adds that control.
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;
            if (rdoFindAndReplace.Checked)
            {
                rdoFindAndReplace_Click(null, null);
            }
            else if (rdoEdit.Checked)
            {
                rdoEdit_Click(null, null);
            }
            else if (rdoAddHeadAndFoot.Checked)
            {
                rdoAddHeadAndFoot_Click(null, null);
            }
            else if (rdoUseNewContent.Checked)
            {
                rdoUseNewContent_Click(null, null);
            }
            ResetChange();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;
            // Save asks for confirmation through its own message box rather than AskUser. Cancel
            // sends nothing to the presenter.
            DialogResult dialogResult = XtraMessageBox.Show("您确定要批量修改商家编码吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dialogResult.Equals(DialogResult.OK))
            {
                CodePaipaiPresenter.OnSaveChange(GetCodePaipaiViewEntity());
            }
        }

        /// <summary>
        /// Closes the modal form, so ShowView's ShowDialog returns.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 描述：修改商家编码复选框--是
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEditSellProCode_CheckedChanged(object sender, EventArgs e)
        {
            // Flips the current enabled state instead of reading the checkbox, so each check or
            // uncheck alternates the group.
            grpSellProCode.Enabled = !grpSellProCode.Enabled;
        }

        /// <summary>
        /// 描述：输入验证非负数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numItemCodeSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallowing '-' keeps a minus sign from being typed; this handler and the next do the
            // same for their own spin editors.
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 描述：输入验证非负数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numSellProCodeSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 描述：输入值验证 商品后缀--要求移除的数量限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numItemCodeSuffixCount_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Cancelling keeps the editor's previous value. Example: changing itemCodeSuffixCount
            // to 12 or to 0 is refused, while 5 is accepted.
            string value = e.NewValue.ToString();
            int count = DataConvert.ToInt(value);
            if (count < 1 || count > 9)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 描述：输入值验证 商家编码后缀 --要求移除的数量限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numSellProCodeSuffixCount_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            string value = e.NewValue.ToString();
            int count = DataConvert.ToInt(value);
            // Unlike the item-code count, 0 is allowed here, so the range is 0 to 9.
            if (count < 0 || count > 9)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 描述：输入值验证 商品后缀--后缀数字限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numItemCodeSuffix_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            string value = e.NewValue.ToString();
            int count = DataConvert.ToInt(value);
            // Limits the added item-code suffix number to 0 to 10000. Example: 10001 is refused
            // and the old value stays.
            if (count < 0 || count > 10000)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 描述：切换为首尾添加新内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoAddHeadAndFoot_Click(object sender, EventArgs e)
        {
            // Every click discards the shown control and makes a new one, so earlier input in this
            // mode is lost.
            pnlMain.Controls.Clear();
            _editForAdd = new Code_EditForAddPaipaiUC();
            pnlMain.Controls.Add(_editForAdd);
            _editForAdd.Dock = DockStyle.Fill;
            // The user control exposes its editors through Tag in a fixed order: prefix, suffix,
            // then the checkbox. If Tag is missing or shorter, the fields keep their earlier
            // references.
            Control[] obj = _editForAdd.Tag as Control[];
            if (obj != null && obj.Length >= 3)
            {
                prefix = obj[0] as TextEdit;
                suffix = obj[1] as TextEdit;
                editForAddEditSellProCode = obj[2] as CheckEdit;
            }
        }

        /// <summary>
        /// 描述：切换为查找替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoFindAndReplace_Click(object sender, EventArgs e)
        {
            pnlMain.Controls.Clear();
            _findReplace = new Code_FindReplacePaipaiUC();
            pnlMain.Controls.Add(_findReplace);
            _findReplace.Dock = DockStyle.Fill;
            Control[] obj = _findReplace.Tag as Control[];
            // Expects four controls in this order: find text, replace text, the edit-suffix
            // checkbox and the ignore-case checkbox.
            if (obj != null && obj.Length >= 4)
            {
                find = obj[0] as TextEdit;
                replace = obj[1] as TextEdit;
                findReplaceEditSellProCode = obj[2] as CheckEdit;
                ignoreCase = obj[3] as CheckEdit;
            }
        }

        /// <summary>
        /// 描述：切换为使用新内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoUseNewContent_Click(object sender, EventArgs e)
        {
            pnlMain.Controls.Clear();
            _editAll = new Code_EditAllPaipaiUC();
            pnlMain.Controls.Add(_editAll);
            _editAll.Dock = DockStyle.Fill;
            Control[] obj = _editAll.Tag as Control[];
            // Expects the new-code text box first, then the edit-suffix checkbox.
            if (obj != null && obj.Length >= 2)
            {
                replaceAll = obj[0] as TextEdit;
                replaceAllEditSellProCode = obj[1] as CheckEdit;
            }
        }

        /// <summary>
        /// 描述：切换为重新设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoEdit_Click(object sender, EventArgs e)
        {
            pnlMain.Controls.Clear();
            _edit = new Code_EditPaipaiUC();
            pnlMain.Controls.Add(_edit);
            _edit.Dock = DockStyle.Fill;
            // Eight controls are expected. Note that index 5 is the suffix and index 6 the suffix
            // count, which is the reverse of the field order, so this must match the user
            // control's Tag layout.
            Control[] obj = _edit.Tag as Control[];
            if (obj != null && obj.Length >= 8)
            {
                itemCodePrefix = obj[0] as TextEdit;
                itemCodeSuffixCount = obj[1] as SpinEdit;
                itemCodeSuffix = obj[2] as SpinEdit;
                grpSellProCode = obj[3] as GroupBox;
                sellProCodeSeparator = obj[4] as TextEdit;
                sellProCodeSuffix = obj[5] as SpinEdit;
                sellProCodeSuffixCount = obj[6] as SpinEdit;
                editEditSellProCode = obj[7] as CheckEdit;


                // Handlers are attached to the controls of this new instance only. Because each
                // click builds a fresh instance, no control gets the same handler twice, and the
                // validation above applies only to this mode's editors.
                editEditSellProCode.CheckedChanged += chkEditSellProCode_CheckedChanged;
                itemCodeSuffix.KeyPress += numItemCodeSuffix_KeyPress;
                sellProCodeSuffix.KeyPress += numSellProCodeSuffix_KeyPress;
                itemCodeSuffixCount.EditValueChanging += numItemCodeSuffixCount_EditValueChanging;
                sellProCodeSuffixCount.EditValueChanging += numSellProCodeSuffixCount_EditValueChanging;
                itemCodeSuffix.EditValueChanging += numItemCodeSuffix_EditValueChanging;
            }
        }
    }
}
