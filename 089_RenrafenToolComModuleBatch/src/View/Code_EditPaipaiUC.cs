/*
 * Builds a panel for item codes made of a prefix and a numbered suffix, plus a second group for
 * sale-attribute codes made of a separator, a suffix digit count and a start value. The
 * constructor resets each editor after the designer code creates them. It then exposes eight
 * controls through Tag as a Control array, including the sale-attribute group box itself. That
 * group box starts disabled in the designer settings.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 修改编码控件（拍拍渠道）
    /// </summary>
    public class Code_EditPaipaiUC : XtraUserControl
    {
        private IContainer components;
        private GroupBox groupBox1;
        /// <summary>
        /// Integer-only start value for the item-code suffix, capped at 10000 in the designer
        /// settings.
        /// </summary>
        private SpinEdit numItemCodeSuffix;
        /// <summary>
        /// Integer-only digit count for the item-code suffix, limited to 1 through 9 in the
        /// designer settings.
        /// </summary>
        private SpinEdit numItemCodeSuffixCount;
        private LabelControl label2;
        private TextEdit txtItemCodePrefix;
        private LabelControl label1;
        private RenrafenLabel lblItemCodeSuffix;
        private RenrafenLabel lblItemCodeSuffixCount;
        private RenrafenLabel lblItemCodePrefix;
        private GroupBox grpSellProCode;
        private SpinEdit numSellProCodeSuffix;
        private RenrafenLabel renrafenLabel2;
        private SpinEdit numSellProCodeSuffixCount;
        private LabelControl label3;
        private LabelControl renrafenLabel4;
        private LabelControl lblSellProCodeSuffix;
        private LabelControl lblSellProCodeSeparator;
        private TextEdit txtSellProCodeSeparator;
        private CheckEdit chkEditSellProCode;

        public Code_EditPaipaiUC()
        {
            InitializeComponent();

            // 控件初始化
            txtItemCodePrefix.Text = string.Empty;
            // These defaults repeat the designer's EditValue settings of 3 and 1, so the panel
            // starts from the same values whichever applies.
            numItemCodeSuffixCount.Value = 3;
            numItemCodeSuffix.Value = 1;
            chkEditSellProCode.Checked = false;

            // Sale-attribute defaults are separator "-", two suffix digits and a start value of 1.
            txtSellProCodeSeparator.Text = "-";
            numSellProCodeSuffixCount.Value = 2;
            numSellProCodeSuffix.Value = 1;

            // Order matters to anything reading Tag by index. The item entries come as count then
            // start value, but the sale-attribute entries come as start value then count, and the
            // check box is last.
            Tag = new Control[]
                      {
                          txtItemCodePrefix, numItemCodeSuffixCount, numItemCodeSuffix, grpSellProCode,
                            txtSellProCodeSeparator, numSellProCodeSuffix, numSellProCodeSuffixCount, chkEditSellProCode
                      };
        }

        protected override void Dispose(bool disposing)
        {
            // 清理所有正在使用的资源。
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numItemCodeSuffix = new DevExpress.XtraEditors.SpinEdit();
            this.numItemCodeSuffixCount = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtItemCodePrefix = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblItemCodeSuffix = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblItemCodeSuffixCount = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblItemCodePrefix = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.grpSellProCode = new System.Windows.Forms.GroupBox();
            this.numSellProCodeSuffix = new DevExpress.XtraEditors.SpinEdit();
            this.numSellProCodeSuffixCount = new DevExpress.XtraEditors.SpinEdit();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.lblSellProCodeSeparator = new DevExpress.XtraEditors.LabelControl();
            this.lblSellProCodeSuffix = new DevExpress.XtraEditors.LabelControl();
            this.txtSellProCodeSeparator = new DevExpress.XtraEditors.TextEdit();
            this.chkEditSellProCode = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numItemCodeSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numItemCodeSuffixCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodePrefix.Properties)).BeginInit();
            this.grpSellProCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSellProCodeSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSellProCodeSuffixCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellProCodeSeparator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numItemCodeSuffix);
            this.groupBox1.Controls.Add(this.numItemCodeSuffixCount);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtItemCodePrefix);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblItemCodeSuffix);
            this.groupBox1.Controls.Add(this.lblItemCodeSuffixCount);
            this.groupBox1.Controls.Add(this.lblItemCodePrefix);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 79);
            this.groupBox1.TabIndex = 0x74;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本属性商家编码";
            // 
            // numItemCodeSuffix
            // 
            this.numItemCodeSuffix.EditValue = 1M;
            this.numItemCodeSuffix.Location = new System.Drawing.Point(346, 50);
            this.numItemCodeSuffix.Name = "numItemCodeSuffix";
            this.numItemCodeSuffix.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numItemCodeSuffix.Properties.IsFloatValue = false;
            this.numItemCodeSuffix.Properties.Mask.EditMask = "N00";
            this.numItemCodeSuffix.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numItemCodeSuffix.Size = new System.Drawing.Size(75, 21);
            this.numItemCodeSuffix.TabIndex = 0x74;
            // 
            // numItemCodeSuffixCount
            // 
            this.numItemCodeSuffixCount.EditValue = 3M;
            this.numItemCodeSuffixCount.Location = new System.Drawing.Point(78, 50);
            this.numItemCodeSuffixCount.Name = "numItemCodeSuffixCount";
            this.numItemCodeSuffixCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numItemCodeSuffixCount.Properties.IsFloatValue = false;
            this.numItemCodeSuffixCount.Properties.Mask.EditMask = "N00";
            this.numItemCodeSuffixCount.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numItemCodeSuffixCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numItemCodeSuffixCount.Size = new System.Drawing.Size(95, 21);
            this.numItemCodeSuffixCount.TabIndex = 0x73;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(425, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 14);
            this.label2.TabIndex = 0x72;
            this.label2.Text = "(0-10000)";
            // 
            // txtItemCodePrefix
            // 
            this.txtItemCodePrefix.Location = new System.Drawing.Point(78, 19);
            this.txtItemCodePrefix.Name = "txtItemCodePrefix";
            this.txtItemCodePrefix.Size = new System.Drawing.Size(341, 21);
            this.txtItemCodePrefix.TabIndex = 0x1a;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(179, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 14);
            this.label1.TabIndex = 0x71;
            this.label1.Text = "(1-9)";
            // 
            // lblItemCodeSuffix
            // 
            this.lblItemCodeSuffix.Location = new System.Drawing.Point(270, 54);
            this.lblItemCodeSuffix.Name = "lblItemCodeSuffix";
            this.lblItemCodeSuffix.ShowSuffix = false;
            this.lblItemCodeSuffix.Size = new System.Drawing.Size(68, 14);
            this.lblItemCodeSuffix.SuffixColor = System.Drawing.Color.Red;
            this.lblItemCodeSuffix.SuffixText = "*";
            this.lblItemCodeSuffix.TabIndex = 0x68;
            this.lblItemCodeSuffix.Text = "后缀起始值";
            // 
            // lblItemCodeSuffixCount
            // 
            this.lblItemCodeSuffixCount.Location = new System.Drawing.Point(7, 53);
            this.lblItemCodeSuffixCount.Name = "lblItemCodeSuffixCount";
            this.lblItemCodeSuffixCount.ShowSuffix = false;
            this.lblItemCodeSuffixCount.Size = new System.Drawing.Size(62, 14);
            this.lblItemCodeSuffixCount.SuffixColor = System.Drawing.Color.Red;
            this.lblItemCodeSuffixCount.SuffixText = "*";
            this.lblItemCodeSuffixCount.TabIndex = 0x67;
            this.lblItemCodeSuffixCount.Text = "后缀位数";
            // 
            // lblItemCodePrefix
            // 
            this.lblItemCodePrefix.Location = new System.Drawing.Point(7, 22);
            this.lblItemCodePrefix.Name = "lblItemCodePrefix";
            this.lblItemCodePrefix.ShowSuffix = true;
            this.lblItemCodePrefix.Size = new System.Drawing.Size(70, 14);
            this.lblItemCodePrefix.SuffixColor = System.Drawing.Color.Red;
            this.lblItemCodePrefix.SuffixText = "*";
            this.lblItemCodePrefix.TabIndex = 0x69;
            this.lblItemCodePrefix.Text = "编码前缀*";
            // 
            // grpSellProCode
            // 
            this.grpSellProCode.Controls.Add(this.numSellProCodeSuffix);
            this.grpSellProCode.Controls.Add(this.renrafenLabel2);
            this.grpSellProCode.Controls.Add(this.numSellProCodeSuffixCount);
            this.grpSellProCode.Controls.Add(this.label3);
            this.grpSellProCode.Controls.Add(this.renrafenLabel4);
            this.grpSellProCode.Controls.Add(this.lblSellProCodeSuffix);
            this.grpSellProCode.Controls.Add(this.lblSellProCodeSeparator);
            this.grpSellProCode.Controls.Add(this.txtSellProCodeSeparator);
            this.grpSellProCode.Enabled = false;
            this.grpSellProCode.Location = new System.Drawing.Point(3, 113);
            this.grpSellProCode.Name = "grpSellProCode";
            this.grpSellProCode.Size = new System.Drawing.Size(570, 90);
            this.grpSellProCode.TabIndex = 0x75;
            this.grpSellProCode.TabStop = false;
            this.grpSellProCode.Text = "销售属性商家编码";
            // 
            // numSellProCodeSuffix
            // 
            this.numSellProCodeSuffix.EditValue = 1M;
            this.numSellProCodeSuffix.Location = new System.Drawing.Point(346, 55);
            this.numSellProCodeSuffix.Name = "numSellProCodeSuffix";
            this.numSellProCodeSuffix.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numSellProCodeSuffix.Properties.IsFloatValue = false;
            this.numSellProCodeSuffix.Properties.Mask.EditMask = "N00";
            this.numSellProCodeSuffix.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numSellProCodeSuffix.Size = new System.Drawing.Size(75, 21);
            this.numSellProCodeSuffix.TabIndex = 0x76;
            // 
            // numSellProCodeSuffixCount
            // 
            this.numSellProCodeSuffixCount.EditValue = 2M;
            this.numSellProCodeSuffixCount.Location = new System.Drawing.Point(78, 55);
            this.numSellProCodeSuffixCount.Name = "numSellProCodeSuffixCount";
            this.numSellProCodeSuffixCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numSellProCodeSuffixCount.Properties.IsFloatValue = false;
            this.numSellProCodeSuffixCount.Properties.Mask.EditMask = "N00";
            this.numSellProCodeSuffixCount.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numSellProCodeSuffixCount.Size = new System.Drawing.Size(95, 21);
            this.numSellProCodeSuffixCount.TabIndex = 0x75;
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.Location = new System.Drawing.Point(7, 60);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = false;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 0x74;
            this.renrafenLabel2.Text = "后缀位数";
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.Location = new System.Drawing.Point(179, 60);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.Size = new System.Drawing.Size(28, 14);
            this.renrafenLabel4.TabIndex = 0x70;
            this.renrafenLabel4.Text = "(0-9)";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(425, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 14);
            this.label3.TabIndex = 0x73;
            this.label3.Text = "(0-10000)";
            // 
            // lblSellProCodeSeparator
            // 
            this.lblSellProCodeSeparator.Location = new System.Drawing.Point(10, 30);
            this.lblSellProCodeSeparator.Name = "lblSellProCodeSeparator";
            this.lblSellProCodeSeparator.Size = new System.Drawing.Size(36, 14);
            this.lblSellProCodeSeparator.TabIndex = 0x6b;
            this.lblSellProCodeSeparator.Text = "分割符";
            // 
            // lblSellProCodeSuffix
            // 
            this.lblSellProCodeSuffix.Location = new System.Drawing.Point(270, 59);
            this.lblSellProCodeSuffix.Name = "lblSellProCodeSuffix";
            this.lblSellProCodeSuffix.Size = new System.Drawing.Size(60, 14);
            this.lblSellProCodeSuffix.TabIndex = 0x6c;
            this.lblSellProCodeSuffix.Text = "后缀起始值";
            // 
            // txtSellProCodeSeparator
            // 
            this.txtSellProCodeSeparator.EditValue = "-";
            this.txtSellProCodeSeparator.Location = new System.Drawing.Point(78, 27);
            this.txtSellProCodeSeparator.Name = "txtSellProCodeSeparator";
            this.txtSellProCodeSeparator.Size = new System.Drawing.Size(341, 21);
            this.txtSellProCodeSeparator.TabIndex = 0x6a;
            // 
            // chkEditSellProCode
            // 
            this.chkEditSellProCode.Location = new System.Drawing.Point(5, 88);
            this.chkEditSellProCode.Name = "chkEditSellProCode";
            this.chkEditSellProCode.Properties.Caption = "同时修改销售属性商家编码";
            this.chkEditSellProCode.Size = new System.Drawing.Size(168, 19);
            this.chkEditSellProCode.TabIndex = 0x76;
            // 
            // Code_EditPaipaiUC
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkEditSellProCode);
            this.Controls.Add(this.grpSellProCode);
            this.Controls.Add(this.groupBox1);
            this.Name = "Code_EditPaipaiUC";
            this.Size = new System.Drawing.Size(586, 240);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numItemCodeSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numItemCodeSuffixCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodePrefix.Properties)).EndInit();
            this.grpSellProCode.ResumeLayout(false);
            this.grpSellProCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSellProCodeSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSellProCodeSuffixCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellProCodeSeparator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
