/*
 * Settings page with two groups: what closing the software does, and a backup reminder on exit
 * with an interval. InitializeComponent builds and places the controls, with exit preselected. The
 * owner reads and writes each setting through paired Get/Set methods that map straight onto single
 * controls, with no stored state of their own.
 */
namespace SettingsDialogs
{
    using DevExpress.XtraEditors;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// 常规设置：关闭软件时的操作和退出时的备份提醒
    /// </summary>
    internal class ExitBackSettingsControl : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private LabelControl lblExit;
        private RadioButton rbExit;
        private RadioButton rbMinimize;
        private CheckEdit cbNoRemind;
        private LabelControl lblBackData;
        private CheckEdit cbAlertBack;
        private LabelControl lblInterval;
        private SpinEdit spInterval;

        public ExitBackSettingsControl()
        {
            this.components = null;
            // Must run before any Get or Set method, since they all read the control fields
            // created here.
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, and owned components are
            // not touched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblExit = new LabelControl();
            this.rbExit = new RadioButton();
            this.rbMinimize = new RadioButton();
            this.cbNoRemind = new CheckEdit();
            this.lblBackData = new LabelControl();
            this.cbAlertBack = new CheckEdit();
            this.lblInterval = new LabelControl();
            this.spInterval = new SpinEdit();
            ((ISupportInitialize)(this.cbNoRemind.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbAlertBack.Properties)).BeginInit();
            ((ISupportInitialize)(this.spInterval)).BeginInit();
            this.SuspendLayout();
            this.lblExit.Location = new System.Drawing.Point(14, 20);
            this.lblExit.Name = "lblExit";
            this.lblExit.Size = new System.Drawing.Size(96, 14);
            this.lblExit.TabIndex = 0;
            this.lblExit.Text = "关闭软件时：";
            this.rbExit.AutoSize = true;
            this.rbExit.Checked = true;
            this.rbExit.Location = new System.Drawing.Point(33, 45);
            this.rbExit.Name = "rbExit";
            this.rbExit.Size = new System.Drawing.Size(73, 18);
            this.rbExit.TabIndex = 1;
            this.rbExit.TabStop = true;
            this.rbExit.Text = "退出程序";
            this.rbExit.UseVisualStyleBackColor = true;
            this.rbMinimize.AutoSize = true;
            this.rbMinimize.Location = new System.Drawing.Point(33, 70);
            this.rbMinimize.Name = "rbMinimize";
            this.rbMinimize.Size = new System.Drawing.Size(109, 18);
            this.rbMinimize.TabIndex = 2;
            this.rbMinimize.Text = "最小化到系统托盘";
            this.rbMinimize.UseVisualStyleBackColor = true;
            this.cbNoRemind.Location = new System.Drawing.Point(31, 97);
            this.cbNoRemind.Name = "cbNoRemind";
            this.cbNoRemind.Properties.Caption = "下次不再出现该提示";
            this.cbNoRemind.Size = new System.Drawing.Size(200, 19);
            this.cbNoRemind.TabIndex = 3;
            this.lblBackData.Location = new System.Drawing.Point(14, 140);
            this.lblBackData.Name = "lblBackData";
            this.lblBackData.Size = new System.Drawing.Size(96, 14);
            this.lblBackData.TabIndex = 4;
            this.lblBackData.Text = "数据备份：";
            this.cbAlertBack.Location = new System.Drawing.Point(31, 165);
            this.cbAlertBack.Name = "cbAlertBack";
            this.cbAlertBack.Properties.Caption = "退出时备份提醒";
            this.cbAlertBack.Size = new System.Drawing.Size(200, 19);
            this.cbAlertBack.TabIndex = 5;
            this.lblInterval.Location = new System.Drawing.Point(33, 196);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(60, 14);
            this.lblInterval.TabIndex = 6;
            this.lblInterval.Text = "间隔时间：";
            this.spInterval.Location = new System.Drawing.Point(100, 193);
            this.spInterval.Name = "spInterval";
            this.spInterval.Size = new System.Drawing.Size(80, 21);
            this.spInterval.TabIndex = 7;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.spInterval);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.cbAlertBack);
            this.Controls.Add(this.lblBackData);
            this.Controls.Add(this.cbNoRemind);
            this.Controls.Add(this.rbMinimize);
            this.Controls.Add(this.rbExit);
            this.Controls.Add(this.lblExit);
            this.Name = "ExitBackSettingsControl";
            this.Size = new System.Drawing.Size(260, 285);
            ((ISupportInitialize)(this.cbNoRemind.Properties)).EndInit();
            ((ISupportInitialize)(this.cbAlertBack.Properties)).EndInit();
            ((ISupportInitialize)(this.spInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 关闭软件时的操作：0 退出程序，1 最小化到系统托盘（主窗体按 OnEixt 的结果处理）
        /// </summary>
        public int GetExitPrimaryOption()
        {
            // Gives 1 only when minimize is checked. Any other state, including neither radio
            // checked, gives 0.
            return this.rbMinimize.Checked ? 1 : 0;
        }

        public void SetExitPrimaryOption(int value)
        {
            // Any positive value selects minimize, and 0 or below selects exit. For example, 5
            // means minimize and -1 means exit. Both radios are set explicitly so exactly one
            // stays checked.
            this.rbMinimize.Checked = value > 0;
            this.rbExit.Checked = value <= 0;
        }

        /// <summary>
        /// 关闭软件时下次不再出现该提示
        /// </summary>
        public bool GetExitSecondaryOption()
        {
            return this.cbNoRemind.Checked;
        }

        public void SetExitSecondaryOption(bool value)
        {
            this.cbNoRemind.Checked = value;
        }

        /// <summary>
        /// 退出时备份提醒
        /// </summary>
        public bool GetBackDataPrimaryOption()
        {
            return this.cbAlertBack.Checked;
        }

        public void SetBackDataPrimaryOption(bool value)
        {
            this.cbAlertBack.Checked = value;
        }

        /// <summary>
        /// 备份提醒的间隔时间
        /// </summary>
        public int GetBackDataSecondaryOption()
        {
            // SpinEdit.Value is a decimal, and the cast drops any fraction, so 2.7 becomes 2.
            return (int)this.spInterval.Value;
        }

        public void SetBackDataSecondaryOption(int value)
        {
            // Pairs with GetBackDataSecondaryOption, which reads the editor's Value back as an
            // int.
            this.spInterval.EditValue = value;
        }
    }
}
