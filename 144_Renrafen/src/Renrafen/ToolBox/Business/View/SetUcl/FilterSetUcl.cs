/*
 * A settings panel with one check box and an explanatory label; the SmartFilter property gets and
 * sets the check box state directly, so the owner can load and save the option.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View.SetUcl
{
    public class FilterSetUcl : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private CheckEdit cb_Smartfilter;
        private Label lbl_tip;

        public FilterSetUcl()
        {
            this.components = null;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.cb_Smartfilter = new CheckEdit();
            this.lbl_tip = new System.Windows.Forms.Label();
            ((ISupportInitialize)(this.cb_Smartfilter.Properties)).BeginInit();
            this.SuspendLayout();
            this.cb_Smartfilter.Location = new System.Drawing.Point(7, 113);
            this.cb_Smartfilter.Name = "cb_Smartfilter";
            this.cb_Smartfilter.Properties.Caption = "宝贝详情页，自动过滤操作";
            this.cb_Smartfilter.Size = new System.Drawing.Size(247, 19);
            this.cb_Smartfilter.TabIndex = 17;
            this.lbl_tip.Location = new System.Drawing.Point(26, 132);
            this.lbl_tip.Name = "lbl_tip";
            this.lbl_tip.Size = new System.Drawing.Size(228, 50);
            this.lbl_tip.TabIndex = 18;
            this.lbl_tip.Text = "打开淘宝页面时，自动过滤宝贝详情的页面地址，让您能更快的找到宝贝ID。";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbl_tip);
            this.Controls.Add(this.cb_Smartfilter);
            this.Name = "FilterSetUcl";
            this.Size = new System.Drawing.Size(260, 285);
            ((ISupportInitialize)(this.cb_Smartfilter.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        public bool SmartFilter
        {
            get
            {
                // No separate field backs the value; it always reflects the check box's current
                // state.
                return this.cb_Smartfilter.Checked;
            }
            set
            {
                this.cb_Smartfilter.Checked = value;
            }
        }
    }
}
