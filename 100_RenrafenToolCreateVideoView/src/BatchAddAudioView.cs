/*
 * Modal dialog that lets the user pick one .wav file to apply to a batch of items whose ids are
 * passed in. The chosen path lives only in lblSetAudio's text until Save copies it into
 * _audioPaht. The caller reads it through GetAudioPath once the dialog returns DialogResult.OK.
 * Delete resets the label to its prompt text, and resizing the label moves both buttons so they
 * stay beside it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 批量添加背景音乐的对话框
    /// </summary>
    public class BatchAddAudioView : XtraForm
    {
        /// <summary>
        /// Only the item count is used, and only in the save confirmation message.
        /// </summary>
        private IList<int> _listItemId = null;
        /// <summary>
        /// 背景音乐的路径
        /// </summary>
        public string _audioPaht = string.Empty;

        private IContainer components = null;
        private Label label8;
        private Label label7;
        private Label label5;
        private Label label6;
        private SimpleButton butDeleteAudio;
        private Label lblSetAudio;
        private SimpleButton butSetAudio;
        private Label label4;
        private SimpleButton sbCancle;
        private SimpleButton sbSave;

        /// <summary>
        /// 批量添加背景音乐的对话框
        /// </summary>
        /// <param name="listItemId"></param>
        public BatchAddAudioView(IList<int> listItemId)
        {
            //初始化
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
            _listItemId = listItemId;
            //初始化音频显示TextBox控件大小格式
            int textBoxWidth = this.Width - this.lblSetAudio.Left - this.butSetAudio.Width - this.butDeleteAudio.Width - 30;//最大显示长度
            // The 14 px height cap keeps the auto-sized label on one line, so a long path is
            // clipped instead of pushing the buttons off the form.
            this.lblSetAudio.MaximumSize = new Size(textBoxWidth, 14);
            // Nothing is selected yet, so there is nothing to delete.
            this.butDeleteAudio.Enabled = false;
        }

        #region 选择音频
        private void butSetAudio_Click(object sender, EventArgs e)
        {
            //音频选择框的显示
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "音频文件|*.wav";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = openFileDialog.FileName;//文件路径
                if (System.IO.File.Exists(path))//判断文件是否存在
                {
                    // The label text is the only record of the chosen file until Save reads it
                    // back.
                    this.lblSetAudio.Text = path;
                    this.butDeleteAudio.Enabled = true;
                }
                else
                {
                    XtraMessageBox.Show("选择的音频文件不存在，请重新选择！", "提示消息", MessageBoxButtons.OK);
                }
            }
        }
        #endregion

        #region 删除音频
        private void butDeleteAudio_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("确认要删除背景音乐！", "删除确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.lblSetAudio.Text = "请选择背景音乐";
                this.butDeleteAudio.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// The label auto-sizes whenever its text changes, so this keeps each button 5 px right of
        /// the control before it.
        /// </summary>
        private void lblSetAudio_Resize(object sender, EventArgs e)
        {
            butSetAudio.Left = lblSetAudio.Right + 5;
            butDeleteAudio.Left = butSetAudio.Right + 5;
        }

        private void sbCancle_Click(object sender, EventArgs e)
        {
            // Cancelling leaves _audioPaht untouched, so GetAudioPath still returns whatever it
            // held before.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 返回背景音乐的路径
        /// </summary>
        /// <returns></returns>
        public string GetAudioPath()
        {
            return _audioPaht;
        }

        private void sbSave_Click(object sender, EventArgs e)
        {
            // If no file was chosen, the label still holds its prompt text, which fails the
            // File.Exists check and keeps the dialog open.
            _audioPaht = this.lblSetAudio.Text.Trim();
            if (!System.IO.File.Exists(_audioPaht))
            {
                XtraMessageBox.Show("选择的音频文件不存在，请重新选择！", "提示消息", MessageBoxButtons.OK);
                return;
            }
            // A second confirmation naming how many items will change; answering Cancel leaves the
            // dialog open.
            if (XtraMessageBox.Show("请确认为这" + _listItemId.Count + "条商品添加背景音乐！", "提示消息", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label8 = new Label();
            this.label7 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.butDeleteAudio = new SimpleButton();
            this.lblSetAudio = new Label();
            this.butSetAudio = new SimpleButton();
            this.label4 = new Label();
            this.sbCancle = new SimpleButton();
            this.sbSave = new SimpleButton();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = SystemColors.HotTrack;
            this.label8.Location = new Point(55, 230);
            this.label8.Name = "label8";
            this.label8.Size = new Size(208, 14);
            this.label8.TabIndex = 117;
            this.label8.Text = "C、超过9秒长度的声音，将只取前9秒";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = SystemColors.HotTrack;
            this.label7.Location = new Point(55, 211);
            this.label7.Name = "label7";
            this.label7.Size = new Size(156, 14);
            this.label7.TabIndex = 116;
            this.label7.Text = "B、背景声音只能为wav格式";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = SystemColors.HotTrack;
            this.label5.Location = new Point(55, 192);
            this.label5.Name = "label5";
            this.label5.Size = new Size(207, 14);
            this.label5.TabIndex = 115;
            this.label5.Text = "A、背景音乐可以设置，也可以不设置";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Red;
            this.label6.Location = new Point(32, 170);
            this.label6.Name = "label6";
            this.label6.Size = new Size(43, 14);
            this.label6.TabIndex = 114;
            this.label6.Text = "提示：";
            // 
            // butDeleteAudio
            // 
            this.butDeleteAudio.Location = new Point(340, 129);
            this.butDeleteAudio.Name = "butDeleteAudio";
            this.butDeleteAudio.Size = new Size(98, 23);
            this.butDeleteAudio.TabIndex = 113;
            this.butDeleteAudio.Text = "删除背景音乐";
            this.butDeleteAudio.Click += new EventHandler(this.butDeleteAudio_Click);
            // 
            // lblSetAudio
            // 
            this.lblSetAudio.AutoSize = true;
            this.lblSetAudio.Location = new Point(88, 134);
            this.lblSetAudio.Name = "lblSetAudio";
            this.lblSetAudio.Size = new Size(91, 14);
            this.lblSetAudio.TabIndex = 112;
            this.lblSetAudio.Text = "请选择背景音乐";
            this.lblSetAudio.Resize += new EventHandler(this.lblSetAudio_Resize);
            // 
            // butSetAudio
            // 
            this.butSetAudio.Location = new Point(236, 129);
            this.butSetAudio.Name = "butSetAudio";
            this.butSetAudio.Size = new Size(98, 23);
            this.butSetAudio.TabIndex = 111;
            this.butSetAudio.Text = "设置背景音乐";
            this.butSetAudio.Click += new EventHandler(this.butSetAudio_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(29, 109);
            this.label4.Name = "label4";
            this.label4.Size = new Size(91, 14);
            this.label4.TabIndex = 110;
            this.label4.Text = "视频背景音乐：";
            // 
            // sbCancle
            // 
            this.sbCancle.Location = new Point(462, 387);
            this.sbCancle.Name = "sbCancle";
            this.sbCancle.Size = new Size(98, 23);
            this.sbCancle.TabIndex = 119;
            this.sbCancle.Text = "取消";
            this.sbCancle.Click += new EventHandler(this.sbCancle_Click);
            // 
            // sbSave
            // 
            this.sbSave.Location = new Point(345, 387);
            this.sbSave.Name = "sbSave";
            this.sbSave.Size = new Size(98, 23);
            this.sbSave.TabIndex = 118;
            this.sbSave.Text = "保存设置";
            this.sbSave.Click += new EventHandler(this.sbSave_Click);
            // 
            // BatchAddAudioView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(594, 422);
            this.Controls.Add(this.sbCancle);
            this.Controls.Add(this.sbSave);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.butDeleteAudio);
            this.Controls.Add(this.lblSetAudio);
            this.Controls.Add(this.butSetAudio);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchAddAudioView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量设置背景音乐";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
