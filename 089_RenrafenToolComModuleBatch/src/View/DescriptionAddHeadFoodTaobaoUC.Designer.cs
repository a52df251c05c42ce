namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class DescriptionAddHeadFoodTaobaoUC
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnEditHead = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.rtxtFoot = new DevExpress.XtraEditors.MemoEdit();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.btnEditFoot = new DevExpress.XtraEditors.SimpleButton();
            this.panel7 = new DevExpress.XtraEditors.PanelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.rtxtHead = new DevExpress.XtraEditors.MemoEdit();
            this.panel6 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtFoot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel7)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtHead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel6)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEditHead
            // 
            this.btnEditHead.Location = new System.Drawing.Point(494, 2);
            this.btnEditHead.Name = "btnEditHead";
            this.btnEditHead.Size = new System.Drawing.Size(75, 23);
            this.btnEditHead.TabIndex = 1;
            this.btnEditHead.Text = "编辑首部";
            // 
            // label3
            // 
            this.label3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label3.Appearance.Options.UseForeColor = true;
            this.label3.Location = new System.Drawing.Point(3, 218);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(369, 14);
            this.label3.TabIndex = 22;
            this.label3.Text = "提示：使用此高级功能,面向Html源码,操作不慎可能导至页面显示异常";
            // 
            // rtxtFoot
            // 
            this.rtxtFoot.EditValue = "";
            this.rtxtFoot.Location = new System.Drawing.Point(0, 134);
            this.rtxtFoot.Name = "rtxtFoot";
            this.rtxtFoot.Size = new System.Drawing.Size(569, 81);
            this.rtxtFoot.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(2, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 14);
            this.label7.TabIndex = 0;
            this.label7.Text = "首部添加:";
            // 
            // btnEditFoot
            // 
            this.btnEditFoot.Location = new System.Drawing.Point(494, 2);
            this.btnEditFoot.Name = "btnEditFoot";
            this.btnEditFoot.Size = new System.Drawing.Size(75, 23);
            this.btnEditFoot.TabIndex = 2;
            this.btnEditFoot.Text = "编辑尾部";
            // 
            // panel7
            // 
            this.panel7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel7.Controls.Add(this.btnEditFoot);
            this.panel7.Controls.Add(this.label8);
            this.panel7.Location = new System.Drawing.Point(0, 103);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(577, 26);
            this.panel7.TabIndex = 20;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(2, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 14);
            this.label8.TabIndex = 0;
            this.label8.Text = "尾部添加:";
            // 
            // rtxtHead
            // 
            this.rtxtHead.EditValue = "";
            this.rtxtHead.Location = new System.Drawing.Point(0, 29);
            this.rtxtHead.Name = "rtxtHead";
            this.rtxtHead.Size = new System.Drawing.Size(569, 68);
            this.rtxtHead.TabIndex = 19;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel6.Controls.Add(this.btnEditHead);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Location = new System.Drawing.Point(0, 2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(577, 26);
            this.panel6.TabIndex = 18;
            // 
            // DescriptionAddHeadFoodTaobaoUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rtxtFoot);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.rtxtHead);
            this.Controls.Add(this.panel6);
            this.Name = "DescriptionAddHeadFoodTaobaoUC";
            this.Size = new System.Drawing.Size(577, 232);
            ((System.ComponentModel.ISupportInitialize)(this.rtxtFoot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel7)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtHead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel6)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnEditHead;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.MemoEdit rtxtFoot;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.SimpleButton btnEditFoot;
        private DevExpress.XtraEditors.PanelControl panel7;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.MemoEdit rtxtHead;
        private DevExpress.XtraEditors.PanelControl panel6;
    }
}
