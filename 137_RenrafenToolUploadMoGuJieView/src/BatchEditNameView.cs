/*
 * A modal dialog for renaming a batch of items in one of three modes: add a prefix and suffix,
 * find and replace text, or replace every name with one string. ShowView keeps the caller's list,
 * fills the grid with one row per item (the Id goes in a hidden column and the current name is
 * shown twice), clears the inputs and opens the dialog. Preview writes results only into the
 * grid's editedValue column. Save recomputes the names from the currentValue column, writes them
 * into the Sp_item objects matched by Id, and then hands the same list to
 * BatchEditPresenter.OnSaveChange and then to CheckIntegrity.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public partial class BatchEditNameView : DevExpress.XtraEditors.XtraForm, IBatchEditNameView
    {
        /// <summary>
        /// Backing field for MogujieTransDetailResultPresenter. It stays null until that getter
        /// first runs.
        /// </summary>
        private IMogujieTransDetailResultPresenter _mogujieTransDetailResultPresenter;
        /// <summary>
        /// Refers to the list given to ShowView. Save sets Name on these same objects, so the
        /// caller's items carry the new names. It starts as an empty list, so Save changes nothing
        /// if ShowView was never called.
        /// </summary>
        private IList<Sp_item> _itemViews = new List<Sp_item>();
        public BatchEditNameView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Assigned from outside the form. btnSave_Click calls OnSaveChange on it without a null
        /// check, so it must be set before a save is confirmed.
        /// </summary>
        public IBatchEditPresenter BatchEditPresenter { get; set; }
        public IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter
        {
            get
            {
                // Fetched from ObjectGetter on first read and cached, so later reads return the
                // same instance.
                if (_mogujieTransDetailResultPresenter == null)
                {
                    _mogujieTransDetailResultPresenter = ObjectGetter.GetPresenter<IMogujieTransDetailResultPresenter>();
                }
                return _mogujieTransDetailResultPresenter;
            }
        }


        /// <summary>
        /// 展示批量修改名称窗体
        /// </summary>
        /// <param name="SpitemList"></param>
        public void ShowView(IList<Sp_item> SpitemList)
        {
            // Stored before the grid is built because Save maps grid rows back to these items by
            // Id.
            _itemViews = SpitemList;
            // If the list is null, IntialView returns at once and the grid and labels keep their
            // old contents, but the dialog still opens.
            IntialView(SpitemList);
            // Blocks until Close runs from Save, Cancel or CloseView.
            ShowDialog();
        }

        /// <summary>
        /// 初始化批量修改名称基础数据（名称信息）
        /// </summary>
        public void IntialView(IList<Sp_item> itemViews)
        {
            // A null list changes nothing. An empty list shows a count of 0 and leaves the grid
            // empty.
            if (itemViews == null)
            {
                return;
            }
            Icon = ToolServer.ToolBoxIcon;
            // For example, 3 items give "您当前批量修改3个商品".
            this.lblNumsMessage.Text = "您当前批量修改" + itemViews.Count + "个商品";
            this.lblError.Text = "";
            this.InitGridView(itemViews);
        }

        /// <summary>
        /// 初始商品信息
        /// </summary>
        /// <param name="itemViews"></param>
        void InitGridView(IList<Sp_item> itemViews)
        {
            if (itemViews == null)
            {
                return;
            }
            // The rows must exist first because ResetChange blanks editedValue on the rows it
            // finds; it also clears all five text boxes.
            ShowGridView(itemViews);
            ResetChange();
        }

        /// <summary>
        /// 展示GridView
        /// </summary>
        /// <param name="itemViews"></param>
        void ShowGridView(IList<Sp_item> itemViews)
        {
            // Clearing first keeps repeated calls from appending duplicate rows.
            this.dgvItems.Rows.Clear();
            foreach (Sp_item bindingItemView in itemViews)
            {
                // Rows.Add() with no values appends an empty row built from the designer columns
                // and returns its index.
                int rowIndex = this.dgvItems.Rows.Add();
                DataGridViewRow dgvRow = this.dgvItems.Rows[rowIndex];
                //绑定商品的Id
                dgvRow.Cells["itemId"].Value =bindingItemView.Id;
                // currentValue is the base text for both Preview and Save. The itemName cell is
                // filled with the same name but is never read again.
                dgvRow.Cells["currentValue"].Value = bindingItemView.Name;
                dgvRow.Cells["itemName"].Value = bindingItemView.Name;
                
            }
        }

        /// <summary>
        /// 重置(清空预览视图)
        /// </summary>
        public void ResetChange()
        {
            // Clears the inputs of all three modes, whichever mode is selected.
            this.txtPrefix.Text = string.Empty;
            this.txtSuffix.Text = string.Empty;
            this.txtFind.Text = string.Empty;
            this.txtReplace.Text = string.Empty;
            this.txtReplaceAll.Text = string.Empty;
            foreach (DataGridViewRow dgvRow in this.dgvItems.Rows)
            {
                dgvRow.Cells["editedValue"].Value = "";
            }
        }

        /// <summary>
        /// These click handlers do nothing. Enabling and disabling the inputs happens in the
        /// CheckedChanged handlers.
        /// </summary>
        private void rdoAdd_Click(object sender, EventArgs e)
        {
        }

        private void rdoFindAndReplace_Click(object sender, EventArgs e)
        {
        }

        private void rdoReplaceAll_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 预览
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Preview changes only the editedValue cells. No Sp_item is touched until Save.
            if (this.rdoAdd.Checked == true)
            {
                // The inputs are trimmed, so whitespace-only input counts as empty and leading or
                // trailing spaces can never be added.
                string prefix = this.txtPrefix.Text.Trim();
                string sufix = this.txtSuffix.Text.Trim();
                if (string.IsNullOrEmpty(prefix) && string.IsNullOrEmpty(sufix))
                {
                    this.lblError.Text = "请输入你要增加的前缀或后缀信息";
                    return;
                }
                else
                {
                    this.lblError.Text = "";
                }
                foreach (DataGridViewRow dgvRow in this.dgvItems.Rows)
                {
                    // Example: prefix "新款", suffix "包邮" and current "T恤" give "新款T恤包邮". If one
                    // field is empty, only the other is added.
                    dgvRow.Cells["editedValue"].Value = prefix + dgvRow.Cells["currentValue"].Value + sufix;
                }
            }
            else if (this.rdoFindAndReplace.Checked == true)
            {
                string find = this.txtFind.Text.Trim();
                string replace = this.txtReplace.Text.Trim();
                // An empty replace value is allowed, which removes every occurrence of the find
                // text.
                if (string.IsNullOrEmpty(find))
                {
                    this.lblError.Text = "查找文本框不能为空";
                    return;
                }
                else
                {
                    this.lblError.Text = "";
                }
                foreach (DataGridViewRow dgvRow in this.dgvItems.Rows)
                {
                    // Rows without a match show their current name unchanged.
                    dgvRow.Cells["editedValue"].Value = dgvRow.Cells["currentValue"].Value;
                    if (DataConvert.ToString(dgvRow.Cells["currentValue"].Value).Contains(find))
                    {
                        // string.Replace is case-sensitive and replaces every occurrence: find "a"
                        // and replace "b" turn "aXa" into "bXb".
                        dgvRow.Cells["editedValue"].Value =
                            DataConvert.ToString(dgvRow.Cells["editedValue"].Value).Replace(find, replace);
                    }
                }
            }
            else if (this.rdoReplaceAll.Checked == true)
            {
                string replaceAll = this.txtReplaceAll.Text.Trim();
                if (string.IsNullOrEmpty(replaceAll))
                {
                    this.lblError.Text = "全部替换文本框不能为空";
                    return;
                }
                else
                {
                    this.lblError.Text = "";
                }
                foreach (DataGridViewRow dgvRow in this.dgvItems.Rows)
                {
                    // Every row gets the same text.
                    dgvRow.Cells["editedValue"].Value = replaceAll;
                }
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            // Clears only the inputs and the preview column. The grid rows and _itemViews stay as
            // they are.
            ResetChange();
        }
        
        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // If the user cancels here, no name changes and the presenters are not called, but the
            // dialog still closes at the end.
            DialogResult msgResult = XtraMessageBox.Show("您确定要批量修改商品名称吗？", "批量修改提示", MessageBoxButtons.OKCancel,
                                          MessageBoxIcon.Question);
            if (msgResult.Equals(DialogResult.OK))
            {
                // Save recomputes from currentValue and the current text boxes, not from the
                // preview column, so running Preview first is not required.
                if (this.rdoAdd.Checked == true)
                {
                    string prefix = this.txtPrefix.Text.Trim();
                    string sufix = this.txtSuffix.Text.Trim();
                    if (string.IsNullOrEmpty(prefix) && string.IsNullOrEmpty(sufix))
                    {
                        this.lblError.Text = "请输入你要增加的前缀或后缀信息";
                        // This return skips Close, so the dialog stays open with the error shown
                        // and neither presenter is called.
                        return;
                    }
                    else
                    {
                        this.lblError.Text = "";
                    }
                    foreach (Sp_item itemView in _itemViews)
                    {
                        // For each item, the loop scans the rows for its Id and stops at the first
                        // match. An item whose Id matches no row keeps its name.
                        foreach (DataGridViewRow dgvRow in this.dgvItems.Rows)
                        {
                            if (itemView.Id == DataConvert.ToInt(dgvRow.Cells["itemId"].Value))
                            {
                                itemView.Name =
                                    prefix + dgvRow.Cells["currentValue"].Value + sufix;
                                break;
                            }
                        }
                    }
                }
                else if (this.rdoFindAndReplace.Checked == true)
                {
                    string find = this.txtFind.Text.Trim();
                    string replace = this.txtReplace.Text.Trim();
                    if (string.IsNullOrEmpty(find))
                    {
                        this.lblError.Text = "查找文本框不能为空";
                        return;
                    }
                    else
                    {
                        this.lblError.Text = "";
                    }
                    foreach (Sp_item itemView in _itemViews)
                    {
                        foreach (DataGridViewRow dgvRow in this.dgvItems.Rows)
                        {
                            if (itemView.Id == DataConvert.ToInt(dgvRow.Cells["itemId"].Value))
                            {
                                // Items whose name lacks the find text keep their Name unchanged.
                                if (DataConvert.ToString(dgvRow.Cells["currentValue"].Value).Contains(find))
                                {
                                    itemView.Name =
                                        DataConvert.ToString(dgvRow.Cells["currentValue"].Value).Replace(find, replace);
                                }
                                break;
                            }
                        }
                    }
                }
                else if (this.rdoReplaceAll.Checked == true)
                {
                    string replaceAll = this.txtReplaceAll.Text.Trim();
                    if (string.IsNullOrEmpty(replaceAll))
                    {
                        this.lblError.Text = "全部替换文本框不能为空";
                        return;
                    }
                    else
                    {
                        this.lblError.Text = "";
                    }
                    foreach (Sp_item itemView in _itemViews)
                    {
                        foreach (DataGridViewRow dgvRow in this.dgvItems.Rows)
                        {
                            if (itemView.Id == DataConvert.ToInt(dgvRow.Cells["itemId"].Value))
                            {
                                itemView.Name = replaceAll;
                                break;
                            }
                        }
                    }
                }
                // Runs only after every name is set. Both presenters receive the whole list,
                // including unchanged items, and OnSaveChange runs before CheckIntegrity.
                BatchEditPresenter.OnSaveChange(_itemViews);
                MogujieTransDetailResultPresenter.CheckIntegrity(_itemViews);
            }
            // Reached after both OK and Cancel in the confirmation box.
            Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 选中"增加"单选框时，启用前缀和后缀输入，禁用其他输入。
        /// </summary>
        private void rdoAdd_CheckedChanged(object sender, EventArgs e)
        {
            // Every input's Enabled state is set outright rather than toggled, so the result does
            // not depend on the previous state. In the designer, rdoAdd starts checked and the
            // find, replace and replace-all inputs start disabled to match.
            this.lblPrefix.Enabled = true;
            this.txtPrefix.Enabled = true;
            this.lblSuffix.Enabled = true;
            this.txtSuffix.Enabled = true;
            this.lblFind.Enabled = false;
            this.txtFind.Enabled = false;
            this.lblReplace.Enabled = false;
            this.txtReplace.Enabled = false;
            this.txtReplaceAll.Enabled = false;
        }

        /// <summary>
        /// 选中"查找并替换"单选框时，启用查找和替换输入，禁用其他输入。
        /// </summary>
        private void rdoFindAndReplace_CheckedChanged(object sender, EventArgs e)
        {
            // Leaves txtReplaceAll disabled, so only the find and replace boxes can be edited.
            this.lblPrefix.Enabled = false;
            this.txtPrefix.Enabled = false;
            this.lblSuffix.Enabled = false;
            this.txtSuffix.Enabled = false;
            this.lblFind.Enabled = true;
            this.txtFind.Enabled = true;
            this.lblReplace.Enabled = true;
            this.txtReplace.Enabled = true;
            this.txtReplaceAll.Enabled = false;
        }

        /// <summary>
        /// 选中"全部更换为"单选框时，启用全部替换输入，禁用其他输入。
        /// </summary>
        private void rdoReplaceAll_CheckedChanged(object sender, EventArgs e)
        {
            // txtReplaceAll has no label of its own to enable. The radio button's text serves as
            // its caption.
            this.lblPrefix.Enabled = false;
            this.txtPrefix.Enabled = false;
            this.lblSuffix.Enabled = false;
            this.txtSuffix.Enabled = false;
            this.lblFind.Enabled = false;
            this.txtFind.Enabled = false;
            this.lblReplace.Enabled = false;
            this.txtReplace.Enabled = false;
            this.txtReplaceAll.Enabled = true;
        }


        #region 实现IBatchEditNameView接口

        /// <summary>
        /// 执行修改商品的结果。
        /// </summary>
        /// <param name="errorInfo"></param>
        public void ShowChangeResult(string errorInfo)
        {
            // Uses the same red label as the validation messages, so the next Preview or Save
            // check overwrites this text.
            this.lblError.Text = errorInfo;
        }

        /// <summary>
        /// 询问用户。
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool AskUser(string message)
        {
            // Returns true only when OK is chosen. Any other way of closing the box returns false.
            DialogResult msgResult = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel,
                                                         MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            return msgResult == DialogResult.OK;
        }

        public void CloseView()
        {
            // Closing the form ends the ShowDialog call made in ShowView.
            this.Close();
        }
        #endregion

    }
}
