/*
 * Builds a fixed-layout panel with a text box for the replacement value and a check box, left
 * unchecked, for also editing sale-attribute codes. The constructor exposes both editors to
 * callers through Tag as a Control array.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 修改编码控件（淘宝渠道 - 更换全部）
    /// </summary>
    public class Code_EditAllTaobaoUC : XtraUserControl
    {
        private IContainer components;
        private LabelControl myLabel1;
        private TextEdit txtReplaceAll;
        private CheckEdit chkEditSellProCode;

        protected override void Dispose(bool disposing)
        {
            // 清理所有正在使用的资源。
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.myLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.txtReplaceAll = new DevExpress.XtraEditors.TextEdit();
            this.chkEditSellProCode = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // myLabel1
            // 
            this.myLabel1.Location = new System.Drawing.Point(19, 29);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(72, 14);
            this.myLabel1.TabIndex = 0x1d;
            this.myLabel1.Text = "全部更换为：";
            // 
            // txtReplaceAll
            // 
            this.txtReplaceAll.Location = new System.Drawing.Point(97, 26);
            this.txtReplaceAll.Name = "txtReplaceAll";
            this.txtReplaceAll.Size = new System.Drawing.Size(414, 21);
            this.txtReplaceAll.TabIndex = 0x1c;
            // 
            // chkEditSellProCode
            // 
            this.chkEditSellProCode.Location = new System.Drawing.Point(17, 89);
            this.chkEditSellProCode.Name = "chkEditSellProCode";
            this.chkEditSellProCode.Properties.Caption = "同时修改销售属性商家编码";
            this.chkEditSellProCode.Size = new System.Drawing.Size(168, 19);
            this.chkEditSellProCode.TabIndex = 0x65;
            // 
            // Code_EditAllTaobaoUC
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkEditSellProCode);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.txtReplaceAll);
            this.Name = "Code_EditAllTaobaoUC";
            this.Size = new System.Drawing.Size(586, 111);
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        public Code_EditAllTaobaoUC()
        {
            // InitializeComponent must run first because it creates the editors; before it, the
            // fields below are null.
            InitializeComponent();

            // 控件初始化
            chkEditSellProCode.Checked = false;
            // Array order is replacement text box, then check box, and anything reading Tag by
            // position relies on it.
            this.Tag = new Control[]
                           {
                               txtReplaceAll, chkEditSellProCode
                           };
        }
    }
}
