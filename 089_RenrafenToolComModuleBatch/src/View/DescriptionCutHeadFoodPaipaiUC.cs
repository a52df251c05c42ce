/*
 * Builds a panel for cutting a description's HTML at a user-entered fragment, keeping either the
 * part from the fragment on or the part up to it, with the fragment itself always kept. Four
 * matching options (case, full/half width, blanks, line breaks) start checked. The constructor
 * publishes every option control through Tag so other code can read the settings.
 */
namespace Renrafen.Tool.ComModule.Batch.View
{
    #region

    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    #endregion

    public class DescriptionCutHeadFoodPaipaiUC : XtraUserControl
    {
        #region moved from designer

        private IContainer components;
        

        #endregion

        #region Disposes

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            } base.Dispose(disposing);
        }

        #endregion

        #region designer stuff

        private RadioButton rdoFoot;
        /// <summary>
        /// rdoHead starts checked, so head removal is the default. Because rdoHead and rdoFoot
        /// share panel5, they are mutually exclusive.
        /// </summary>
        private RadioButton rdoHead;
        private DevExpress.XtraEditors.MemoEdit rtxtCutFragment; 
        private DevExpress.XtraEditors.CheckEdit chkIgnoreLineBreak1;
        private DevExpress.XtraEditors.CheckEdit chkIgnoreBlank1;
        private DevExpress.XtraEditors.CheckEdit chkIgnoreDBC1;
        private DevExpress.XtraEditors.CheckEdit chkIgnoreCase1;

        private DevExpress.XtraEditors.PanelControl panel5;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;  
        private DevExpress.XtraEditors.LabelControl label3;  

        /// <summary>
        /// rtxtCutFragment and panel5 both dock to Top. panel5 is added after the editor, so panel5
        /// sits above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdoFoot = new System.Windows.Forms.RadioButton();
            this.rtxtCutFragment = new DevExpress.XtraEditors.MemoEdit();
            this.rdoHead = new System.Windows.Forms.RadioButton();
            this.chkIgnoreLineBreak1 = new DevExpress.XtraEditors.CheckEdit();
            this.chkIgnoreBlank1 = new DevExpress.XtraEditors.CheckEdit();
            this.chkIgnoreDBC1 = new DevExpress.XtraEditors.CheckEdit();
            this.panel5 = new DevExpress.XtraEditors.PanelControl();
            this.chkIgnoreCase1 = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl(); 
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtCutFragment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreLineBreak1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreBlank1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreDBC1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreCase1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rdoFoot
            // 
            this.rdoFoot.AutoSize = true;
            this.rdoFoot.Location = new System.Drawing.Point(82, 48);
            this.rdoFoot.Name = "rdoFoot";
            this.rdoFoot.Size = new System.Drawing.Size(359, 18);
            this.rdoFoot.TabIndex = 1;
            this.rdoFoot.TabStop = true;
            this.rdoFoot.Text = "删除尾部，去除所输入的源码之后的所有源码(输入部分不去除)";
            this.rdoFoot.UseVisualStyleBackColor = true;
            // 
            // rtxtCutFragment
            // 
            this.rtxtCutFragment.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtxtCutFragment.EditValue = "";
            this.rtxtCutFragment.Location = new System.Drawing.Point(0, 68);
            this.rtxtCutFragment.Name = "rtxtCutFragment";
            this.rtxtCutFragment.Size = new System.Drawing.Size(577, 124);
            this.rtxtCutFragment.TabIndex = 18;
            // 
            // rdoHead
            // 
            this.rdoHead.AutoSize = true;
            this.rdoHead.Checked = true;
            this.rdoHead.Location = new System.Drawing.Point(82, 26);
            this.rdoHead.Name = "rdoHead";
            this.rdoHead.Size = new System.Drawing.Size(359, 18);
            this.rdoHead.TabIndex = 1;
            this.rdoHead.TabStop = true;
            this.rdoHead.Text = "删除首部，去除所输入的源码之前的所有源码(输入部分不去除)";
            this.rdoHead.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreLineBreak1
            // 
            this.chkIgnoreLineBreak1.EditValue = true;
            this.chkIgnoreLineBreak1.Location = new System.Drawing.Point(366, 6);
            this.chkIgnoreLineBreak1.Name = "chkIgnoreLineBreak1";
            this.chkIgnoreLineBreak1.Properties.Caption = "忽略换行符";
            this.chkIgnoreLineBreak1.Size = new System.Drawing.Size(84, 19);
            this.chkIgnoreLineBreak1.TabIndex = 0;
            // 
            // chkIgnoreBlank1
            // 
            this.chkIgnoreBlank1.EditValue = true;
            this.chkIgnoreBlank1.Location = new System.Drawing.Point(272, 6);
            this.chkIgnoreBlank1.Name = "chkIgnoreBlank1";
            this.chkIgnoreBlank1.Properties.Caption = "忽略空格符";
            this.chkIgnoreBlank1.Size = new System.Drawing.Size(84, 19);
            this.chkIgnoreBlank1.TabIndex = 0;
            // 
            // chkIgnoreDBC1
            // 
            this.chkIgnoreDBC1.EditValue = true;
            this.chkIgnoreDBC1.Location = new System.Drawing.Point(178, 6);
            this.chkIgnoreDBC1.Name = "chkIgnoreDBC1";
            this.chkIgnoreDBC1.Properties.Caption = "忽略全半角";
            this.chkIgnoreDBC1.Size = new System.Drawing.Size(84, 19);
            this.chkIgnoreDBC1.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel5.Controls.Add(this.rdoFoot);
            this.panel5.Controls.Add(this.rdoHead); 
            this.panel5.Controls.Add(this.chkIgnoreLineBreak1);
            this.panel5.Controls.Add(this.chkIgnoreBlank1);
            this.panel5.Controls.Add(this.chkIgnoreDBC1);
            this.panel5.Controls.Add(this.chkIgnoreCase1);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(577, 68);
            this.panel5.TabIndex = 17;
            // 
            // chkIgnoreCase1
            // 
            this.chkIgnoreCase1.EditValue = true;
            this.chkIgnoreCase1.Location = new System.Drawing.Point(84, 6);
            this.chkIgnoreCase1.Name = "chkIgnoreCase1";
            this.chkIgnoreCase1.Properties.Caption = "忽略大小写";
            this.chkIgnoreCase1.Size = new System.Drawing.Size(84, 19);
            this.chkIgnoreCase1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(2, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 14);
            this.label5.TabIndex = 0;
            this.label5.Text = "去除位置:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(2, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "查找Html源码:";
            //
            // label3
            //
            this.label3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label3.Appearance.Options.UseForeColor = true;
            this.label3.Location = new System.Drawing.Point(4, 199);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(369, 14);
            this.label3.TabIndex = 19;
            this.label3.Text = "提示：使用此高级功能,面向Html源码,操作不慎可能导至页面显示异常";
            // 
            // DescriptionCutHeadFoodPaipaiUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.rtxtCutFragment);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label3);
            this.Name = "DescriptionCutHeadFoodPaipaiUC"; 
            this.Size = new System.Drawing.Size(577, 214);
            ((System.ComponentModel.ISupportInitialize)(this.rtxtCutFragment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreLineBreak1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreBlank1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreDBC1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreCase1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region constructor

        public DescriptionCutHeadFoodPaipaiUC()
        {
            // Must run first, or the Tag array would hold null fields.
            InitializeComponent();
            // Tag holds the option controls in a fixed order: case, width, blank and line-break
            // checks, then head and foot radios, then the fragment. Code reading them by index
            // depends on this order.
            Tag = new Control[]
            {
                chkIgnoreCase1,chkIgnoreDBC1,chkIgnoreBlank1,chkIgnoreLineBreak1,
                rdoHead,rdoFoot, 
                rtxtCutFragment 
            }; 
        }
        #endregion

        
    }
}
