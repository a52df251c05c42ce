using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.Presenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Commom.HtmlEditor;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal partial class DescriptionTaobaoView : XtraForm, IDescriptionTaobaoView
    {
        /// <summary>
        /// These hold the control built for each mode. Each mode click replaces its field with a
        /// new instance.
        /// </summary>
        private DescriptionFindReplaceTaobaoUC _descriptionFindReplace;
        private DescriptionCutHeadFoodTaobaoUC _descriptionCutHeadFood;
        private DescriptionAddHeadFoodTaobaoUC _descriptionAddHeadFood;
        private DescriptionNewDescriptionTaobaoUC _descriptionNewDescription;

        #region 跨模块选项卡用到的控件定义

        /// <summary>
        /// 查找并替换--要查找的片段输入框
        /// </summary>
        private MemoEdit rtxtFragment_FR; 
        /// <summary>
        /// 查找并替换--替换为输入框
        /// </summary>
        private MemoEdit rtxtReplaced_FR;
 
        /// <summary>
        /// 查找并替换--忽略大小写
        /// </summary>
        private CheckEdit chkIgnoreCase_FR; 
        /// <summary>
        /// 查找并替换--忽略全角半角
        /// </summary>
        private CheckEdit chkIgnoreDBC_FR; 
        /// <summary>
        /// 查找并替换--忽略空格以及各种空格
        /// </summary>
        private CheckEdit chkIgnoreBlank_FR; 
        /// <summary>
        /// 查找并替换--忽略标签间回车
        /// </summary>
        private CheckEdit chkIgnoreLineBreak_FR; 
        /// <summary>
        /// 查找并替换--查看匹配
        /// </summary>
        private SimpleButton btnLookAtRes_FR;

        /// <summary>
        /// 截取首尾--忽略大小写 
        /// </summary>
        private CheckEdit chkIgnoreCase_CHF; 
        /// <summary>
        /// 截取首尾--忽略全角半角 
        /// </summary>
        private CheckEdit chkIgnoreDBC_CHF; 
        /// <summary>
        /// 截取首尾--忽略空格上各种空格 
        /// </summary>
        private CheckEdit chkIgnoreBlank_CHF;
        /// <summary>
        /// 截取首尾--忽略换行
        /// </summary>
        private CheckEdit chkIgnoreLineBreak_CHF; 
        /// <summary>
        /// 截取并扔掉--首部
        /// </summary>
        private RadioButton rdoHead_CHF; 
        /// <summary>
        /// 截取首尾--截取并扔掉--尾部
        /// </summary>
        private RadioButton rdoFoot_CHF; 
        /// <summary>
        /// 截取首尾--截取html片段
        /// </summary>
        private MemoEdit rtxtCutFragment_CHF; 

        /// <summary>
        /// 首尾添加新内容--添加到首部的输入框
        /// </summary>
        private MemoEdit rtxtHead_AHF; 
        /// <summary>
        /// 首尾添加新内容--添加到尾部的输入框
        /// </summary>
        private MemoEdit rtxtFoot_AHF; 

        /// <summary>
        /// 首尾添加新内容--编辑首部
        /// </summary>
        private SimpleButton btnEditHead_AHF;
        /// <summary>
        /// 首尾添加新内容--编辑尾部
        /// </summary>
        private SimpleButton btnEditFoot_AHF;

        /// <summary>
        /// 商品描述--富文本
        /// </summary>
        private HtmlEditor htmlEditor_ND;

        #endregion

        public DescriptionTaobaoView()
        {
            InitializeComponent();
        }

        #region 视图成员以及方法

        /// <summary>
        /// This must be set before the dialog is shown. Every button handler calls it without a
        /// null check.
        /// </summary>
        public IDescriptionTaobaoPresenter DescriptionTaobaoPresenter { get; set; }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitView(string promptMsg)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblNumsMessage.Text = promptMsg;
            // This builds the find and replace controls before the dialog opens, so the _FR fields
            // are set before any button can be pressed. That mode's radio button is checked by
            // default in the designer.
            rdoFindAndReplace_Click(null,null);
          
          
            // ShowDialog blocks, so InitView returns only after the dialog has closed.
            this.ShowDialog();
        }

        /// <summary>
        /// 设置列头
        /// </summary>
        private void InitColumns()
        {
            dgvPrdList.Columns.Clear();
            dgvPrdList.Columns.Add(new DataGridViewTextBoxColumn { Name = "SortId", HeaderText = "序号", Visible = true, Width = 70 });
            // Hidden columns still hold the id and the edit state for each row.
            dgvPrdList.Columns.Add(new DataGridViewTextBoxColumn { Name = "ItemId", HeaderText = "商品Id", Visible = false });
            dgvPrdList.Columns.Add(new DataGridViewTextBoxColumn { Name = "ItemName", HeaderText = "商品名称", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvPrdList.Columns.Add(new DataGridViewTextBoxColumn { Name = "MatchInfo", HeaderText = "匹配情况" });
            dgvPrdList.Columns.Add(new DataGridViewTextBoxColumn { Name = "EditState", HeaderText = "修改状态", Visible = false });
        }

        /// <summary>
        /// 刷新分页列表
        /// </summary>
        /// <param name="list"></param>
        public void RrefreshList(IList<DescriptionViewEntity> list)
        {
            // A null or empty list returns at once, leaving the grid and _list unchanged.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Columns are cleared and rebuilt on every refresh, so they stay in the layout this
            // method expects.
            InitColumns();

            dgvPrdList.Rows.Clear();
            foreach (DescriptionViewEntity entity in list)
            {
                //将当前html格式化
                entity.CurrentContentFormat = FormatHtmlClass.GetFormatHtml(entity.CurrentContent);

                int rIndex = dgvPrdList.Rows.Add();
                DataGridViewRow dgvRow = dgvPrdList.Rows[rIndex];
                // The row index is zero-based, but the displayed number is one-based. Row 0 shows
                // 1.
                dgvRow.Cells["SortId"].Value = rIndex + 1;
                dgvRow.Cells["ItemId"].Value = entity.ItemId;
                dgvRow.Cells["ItemName"].Value = entity.ItemName;
                dgvRow.Cells["MatchInfo"].Value = entity.MatchInfo;
                dgvRow.Cells["EditState"].Value = entity.EditState;

            }

            // Rows are coloured only after all of them are added. Success is blue, Fail is red,
            // and None or any other value is black.
            foreach (DataGridViewRow dgvRow in dgvPrdList.Rows)
            {

                // This cast requires every EditState cell to hold an EditStateEnum value. Any
                // other value, including null, throws.
                switch ((EditStateEnum)dgvRow.Cells["EditState"].Value)
                {
                    case EditStateEnum.None:
                    default:
                        dgvRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        break;
                    case EditStateEnum.Success:
                        dgvRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                        break;
                    case EditStateEnum.Fail:
                        dgvRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        break;
                }
            }
            // This list is kept only when it is non-empty. Preview, reset, save and match all pass
            // this same list to the presenter.
            _list = list;
        }

        private IList<DescriptionViewEntity> _list;

        /// <summary>
        /// 显示当前tab
        /// </summary>
        public void ShowPanelControl(string rbValue)
        {

            pnlMain.Controls.Clear();
            // "shift" and any unknown key fall back to find and replace. The stored instance is
            // reused, not rebuilt, so its inputs keep their values.
            switch (rbValue)
            {
                case "del": pnlMain.Controls.Add(_descriptionCutHeadFood);
                    break;
                case "add": pnlMain.Controls.Add(_descriptionAddHeadFood);
                    break;
                case "use": pnlMain.Controls.Add(_descriptionNewDescription);
                    break;
                case "shift":
                default: pnlMain.Controls.Add(_descriptionFindReplace);
                    break;
            }
        }

        /// <summary>
        /// 给首尾添加新内容赋值
        /// </summary>
        /// <param name="text"></param>
        public void SetHeadText(string text)
        {
            // This writes to the head box captured at the last build of the add mode control.
            rtxtHead_AHF.Text = text;
        }

        /// <summary>
        /// 给首尾添加新内容赋值
        /// </summary>
        /// <param name="text"></param>
        public void SetFootText(string text)
        {
            rtxtFoot_AHF.Text = text;
        }

        public void ShowError(string errorMsg)
        {
            // The label is cleared at the start of preview, reset and save, so it shows only the
            // latest error.
            lblError.Text = errorMsg;
        }

        public void CloseView()
        {
            this.Close();
        }

        #endregion

        #region 提示

        /// <summary>
        /// 弹出提示
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMsgBox(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 确认弹出
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public DialogResult ShowBesureMsgBox(string msg)
        {
            // OK and Cancel, used where the user confirms an action.
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 提示
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public DialogResult ShowChooseMsgBox(string msg)
        {
            // Yes and No, used where the user chooses between two paths.
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        #endregion

        #region 跨模块选项卡

        /// <summary>
        /// 查找并替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoFindAndReplace_Click(object sender, EventArgs e)
        {
            pnlMain.Controls.Clear();
            
            // A fresh control is built on every click, so all inputs start from the control's
            // defaults. Reset depends on this: it calls this handler to clear the find and replace
            // inputs.
            _descriptionFindReplace = new DescriptionFindReplaceTaobaoUC();
            pnlMain.Controls.Add(_descriptionFindReplace);
            _descriptionFindReplace.Dock = DockStyle.Fill;
            // The user control's Tag carries its inner controls as a Control[] in a fixed order.
            // These indices must match that order exactly: 0 and 1 are memo boxes, 2 to 5 are
            // check boxes, 6 is the match button. If Tag is not a non-empty array, the fields keep
            // the controls from the previous build.
            var ctrls = _descriptionFindReplace.Tag as Control[];
            if (ctrls != null && ctrls.Length > 0)
            {
                rtxtFragment_FR = ctrls[0] as MemoEdit;
                rtxtReplaced_FR = ctrls[1] as MemoEdit;
                chkIgnoreBlank_FR = ctrls[2] as CheckEdit;
                chkIgnoreCase_FR = ctrls[3] as CheckEdit;
                chkIgnoreDBC_FR = ctrls[4] as CheckEdit;
                chkIgnoreLineBreak_FR = ctrls[5] as CheckEdit;
                btnLookAtRes_FR = ctrls[6] as SimpleButton;
            
                // The handler is attached to the newly built button only. The previous button
                // leaves the panel together with its control.
                btnLookAtRes_FR.Click += btnLookAtRes_Click;
            }
        }

        /// <summary>
        /// 去除首尾内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoCutHeadAndFoot_Click(object sender, EventArgs e)
        {
            pnlMain.Controls.Clear();
            _descriptionCutHeadFood = new DescriptionCutHeadFoodTaobaoUC();
            pnlMain.Controls.Add(_descriptionCutHeadFood);
            _descriptionCutHeadFood.Dock = DockStyle.Fill;
            var ctrls = _descriptionCutHeadFood.Tag as Control[];
            if (ctrls != null && ctrls.Length > 0)
            {
                chkIgnoreCase_CHF = ctrls[0] as CheckEdit;
                chkIgnoreDBC_CHF = ctrls[1] as CheckEdit;
                chkIgnoreBlank_CHF = ctrls[2] as CheckEdit;
                chkIgnoreLineBreak_CHF = ctrls[3] as CheckEdit;
                rdoHead_CHF = ctrls[4] as RadioButton;
                rdoFoot_CHF = ctrls[5] as RadioButton;
                rtxtCutFragment_CHF = ctrls[6] as MemoEdit;
            }
        }

        /// <summary>
        /// 首尾添加新内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoAddHeadAndFoot_Click(object sender, EventArgs e)
        {
            pnlMain.Controls.Clear();
            
            _descriptionAddHeadFood = new DescriptionAddHeadFoodTaobaoUC();
            pnlMain.Controls.Add(_descriptionAddHeadFood);
            _descriptionAddHeadFood.Dock = DockStyle.Fill;
            var ctrls = _descriptionAddHeadFood.Tag as Control[];
            if (ctrls != null && ctrls.Length > 0)
            {
                rtxtHead_AHF = ctrls[0] as MemoEdit;
                rtxtFoot_AHF = ctrls[1] as MemoEdit;
                btnEditHead_AHF = ctrls[2] as SimpleButton;
                btnEditHead_AHF.Click += btnEditHead_AHF_Click;
                btnEditFoot_AHF = ctrls[3] as SimpleButton;
                btnEditFoot_AHF.Click += btnEditFoot_AHF_Click;
            }
           
        }

        /// <summary>
        /// 编辑头部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        void btnEditHead_AHF_Click(object sender, EventArgs e)
        {
            // The current head text is passed to the presenter. SetHeadText writes into the same
            // box.
            DescriptionTaobaoPresenter.OnBtnEditHeadClick(rtxtHead_AHF.Text);
        }

        /// <summary>
        /// 编辑尾部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnEditFoot_AHF_Click(object sender, EventArgs e)
        {
            DescriptionTaobaoPresenter.OnBtnEditFootClick(rtxtFoot_AHF.Text);
        }

        /// <summary>
        /// 使用新描述
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoUseNewContent_Click(object sender, EventArgs e)
        {
            pnlMain.Controls.Clear();

            _descriptionNewDescription = new DescriptionNewDescriptionTaobaoUC();
            // This editor is placed inside the control. When the Tag holds a control array,
            // htmlEditor_ND is repointed to its first entry, and that entry is the editor Preview
            // and Save read.
            htmlEditor_ND = new HtmlEditor();
            _descriptionNewDescription.Controls.Add(htmlEditor_ND);
            pnlMain.Controls.Add(_descriptionNewDescription);
            _descriptionNewDescription.Dock = DockStyle.Fill;
            var ctrls = _descriptionNewDescription.Tag as Control[];
            if (ctrls != null && ctrls.Length > 0)
            {
                htmlEditor_ND = ctrls[0] as HtmlEditor;
                htmlEditor_ND.SelectPageOfSourceCode();
            }
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;

            // The branch is chosen by the checked mode radio button, not by what pnlMain currently
            // shows. The fields it reads are the ones captured when that mode's control was last
            // built.
            if (rdoFindAndReplace.Checked)
            {
                DescriptionTaobaoPresenter.OnBtnPreviewClickForFindReplace(_list, chkIgnoreCase_FR.Checked,
                                                                   chkIgnoreDBC_FR.Checked, chkIgnoreBlank_FR.Checked,
                                                                   chkIgnoreLineBreak_FR.Checked, rtxtFragment_FR.Text,
                                                                   rtxtReplaced_FR.Text);
            }
            else if (rdoCutHeadAndFoot.Checked)
            {

                // If neither radio button is checked, the presenter receives an empty cut type.
                string cutType = string.Empty;
                if (rdoHead_CHF.Checked)
                {
                    cutType = "head";
                }
                else if (rdoFoot_CHF.Checked)
                {
                    cutType = "foot";
                }

                DescriptionTaobaoPresenter.OnBtnPreviewClickForCutHeadFood(_list, chkIgnoreCase_CHF.Checked,
                                                                   chkIgnoreDBC_CHF.Checked, chkIgnoreBlank_CHF.Checked,
                                                                   chkIgnoreLineBreak_CHF.Checked, cutType,
                                                                   rtxtCutFragment_CHF.Text);

             
            }
            else if (rdoAddHeadAndFoot.Checked)
            {
                DescriptionTaobaoPresenter.OnBtnPreviewClickForAddHeadFood(_list, rtxtHead_AHF.Text, rtxtFoot_AHF.Text);
            }
            else if (rdoUseNewContent.Checked)
            {
                DescriptionTaobaoPresenter.OnBtnPreviewClickForNewDescription(_list, htmlEditor_ND.BodyHtml);
            }


        }



        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;

            // The panel is rebuilt first so the inputs are blank, and only then is the presenter
            // told to reset. Only find and replace passes the product list.
            if (rdoFindAndReplace.Checked)
            {
                rdoFindAndReplace_Click(null,null);
                DescriptionTaobaoPresenter.OnBtnResetClickForFindReplace(_list);
            }
            else if (rdoCutHeadAndFoot.Checked)
            {
                rdoCutHeadAndFoot_Click(null,null);
                DescriptionTaobaoPresenter.OnBtnResetClickForCutHeadFood();
            }
            else if (rdoAddHeadAndFoot.Checked)
            {
                rdoAddHeadAndFoot_Click(null,null);
                DescriptionTaobaoPresenter.OnBtnResetClickForAddHeadFood();
            }
            else if (rdoUseNewContent.Checked)
            {
                rdoUseNewContent_Click(null,null);
                DescriptionTaobaoPresenter.OnBtnResetClickForNewDescription();
            }
        }



        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;

            if (rdoFindAndReplace.Checked)
            {

                DescriptionTaobaoPresenter.OnBtnSaveClickForFindReplace(_list,
                                                                  chkIgnoreCase_FR.Checked,
                                                                  chkIgnoreDBC_FR.Checked, chkIgnoreBlank_FR.Checked,
                                                                   chkIgnoreLineBreak_FR.Checked, rtxtFragment_FR.Text,
                                                                   rtxtReplaced_FR.Text);
            }
            else if (rdoCutHeadAndFoot.Checked)
            {

                string cutType = string.Empty;
                if (rdoHead_CHF.Checked)
                {
                    cutType = "head";
                }
                else if (rdoFoot_CHF.Checked)
                {
                    cutType = "foot";
                }

                DescriptionTaobaoPresenter.OnBtnSaveClickForCutHeadFood(_list,
                                                                  chkIgnoreCase_CHF.Checked,
                                                                   chkIgnoreDBC_CHF.Checked, chkIgnoreBlank_CHF.Checked,
                                                                   chkIgnoreLineBreak_CHF.Checked, cutType,
                                                                   rtxtCutFragment_CHF.Text);
            }
            else if (rdoAddHeadAndFoot.Checked)
            {
                DescriptionTaobaoPresenter.OnBtnSaveClickForAddHeadFood(_list, rtxtHead_AHF.Text, rtxtFoot_AHF.Text);
            }
            else if (rdoUseNewContent.Checked)
            {
                DescriptionTaobaoPresenter.OnBtnSaveClickForNewDescription(_list, htmlEditor_ND.BodyHtml);
            }
        }


        /// <summary>
        /// 查找并替换--查看匹配
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnLookAtRes_Click(object sender, EventArgs e)
        {
            // An empty fragment never reaches the presenter. The user gets a prompt instead.
            if (!string.IsNullOrEmpty(rtxtFragment_FR.Text))
            {
                DescriptionTaobaoPresenter.OnBtnShowMatchResultClick(_list,
                                                                  chkIgnoreCase_FR.Checked,
                                                                  chkIgnoreDBC_FR.Checked, chkIgnoreBlank_FR.Checked,
                                                                   chkIgnoreLineBreak_FR.Checked, rtxtFragment_FR.Text,
                                                                   rtxtFragment_FR.Text);
                dgvPrdList.Invalidate();
                // The presenter updates the entities in _list. Redrawing from the same list shows
                // their new match info and colours.
                RrefreshList(_list);
            }
            else
            {
                XtraMessageBox.Show("请输入需要匹配的HTML片段");
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing ends ShowDialog, which returns control from InitView.
            this.Close();
        }

        #endregion
    }
}
