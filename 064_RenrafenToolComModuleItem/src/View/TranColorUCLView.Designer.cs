namespace Renrafen.Tool.ComModule.Item.View
{
    partial class TranColorUCLView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.newColorPanel = new System.Windows.Forms.Panel();
            this.comparePanel = new System.Windows.Forms.Panel();
            this.lblNewProp = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblNewColor = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.helpPanel = new System.Windows.Forms.Panel();
            this.lblMessage3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblMessage2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblMessage1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblhelp = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.oldColorPanel = new System.Windows.Forms.Panel();
            this.lblOldProp = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblOldColor = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblEditColorProp = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.newColorPanel.SuspendLayout();
            this.helpPanel.SuspendLayout();
            this.oldColorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // newColorPanel
            // 
            this.newColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newColorPanel.Controls.Add(this.comparePanel);
            this.newColorPanel.Controls.Add(this.lblNewProp);
            this.newColorPanel.Controls.Add(this.lblNewColor);
            this.newColorPanel.Location = new System.Drawing.Point(8, 144);
            this.newColorPanel.Name = "newColorPanel";
            this.newColorPanel.Size = new System.Drawing.Size(780, 269);
            this.newColorPanel.TabIndex = 3;
            // 
            // comparePanel
            // 
            this.comparePanel.AutoScroll = true;
            this.comparePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.comparePanel.Location = new System.Drawing.Point(63, 35);
            this.comparePanel.Name = "comparePanel";
            this.comparePanel.Size = new System.Drawing.Size(712, 229);
            this.comparePanel.TabIndex = 3;
            // 
            // lblNewProp
            // 
            this.lblNewProp.AutoSize = true;
            this.lblNewProp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNewProp.Location = new System.Drawing.Point(9, 14);
            this.lblNewProp.Name = "lblNewProp";
            this.lblNewProp.ShowSuffix = false;
            this.lblNewProp.Size = new System.Drawing.Size(44, 12);
            this.lblNewProp.SuffixColor = System.Drawing.Color.Red;
            this.lblNewProp.SuffixText = "";
            this.lblNewProp.TabIndex = 0;
            this.lblNewProp.Text = "新数据";
            // 
            // lblNewColor
            // 
            this.lblNewColor.AutoSize = true;
            this.lblNewColor.Location = new System.Drawing.Point(25, 35);
            this.lblNewColor.Name = "lblNewColor";
            this.lblNewColor.ShowSuffix = false;
            this.lblNewColor.Size = new System.Drawing.Size(43, 14);
            this.lblNewColor.SuffixColor = System.Drawing.Color.Red;
            this.lblNewColor.SuffixText = "";
            this.lblNewColor.TabIndex = 2;
            this.lblNewColor.Text = "颜色：";
            // 
            // helpPanel
            // 
            this.helpPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.helpPanel.Controls.Add(this.lblMessage3);
            this.helpPanel.Controls.Add(this.lblMessage2);
            this.helpPanel.Controls.Add(this.lblMessage1);
            this.helpPanel.Controls.Add(this.lblhelp);
            this.helpPanel.Location = new System.Drawing.Point(405, 44);
            this.helpPanel.Name = "helpPanel";
            this.helpPanel.Size = new System.Drawing.Size(383, 100);
            this.helpPanel.TabIndex = 2;
            // 
            // lblMessage3
            // 
            this.lblMessage3.AutoSize = true;
            this.lblMessage3.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage3.Location = new System.Drawing.Point(8, 66);
            this.lblMessage3.Name = "lblMessage3";
            this.lblMessage3.ShowSuffix = false;
            this.lblMessage3.Size = new System.Drawing.Size(127, 14);
            this.lblMessage3.SuffixColor = System.Drawing.Color.Red;
            this.lblMessage3.SuffixText = "";
            this.lblMessage3.TabIndex = 3;
            this.lblMessage3.Text = "在搜索结果中的展现。";
            // 
            // lblMessage2
            // 
            this.lblMessage2.AutoSize = true;
            this.lblMessage2.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage2.Location = new System.Drawing.Point(8, 49);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.ShowSuffix = false;
            this.lblMessage2.Size = new System.Drawing.Size(371, 14);
            this.lblMessage2.SuffixColor = System.Drawing.Color.Red;
            this.lblMessage2.SuffixText = "";
            this.lblMessage2.TabIndex = 2;
            this.lblMessage2.Text = "新系统使用色系进行颜色聚类管理，请准确选择色系,这将影响到商品";
            // 
            // lblMessage1
            // 
            this.lblMessage1.AutoSize = true;
            this.lblMessage1.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage1.Location = new System.Drawing.Point(8, 27);
            this.lblMessage1.Name = "lblMessage1";
            this.lblMessage1.ShowSuffix = false;
            this.lblMessage1.Size = new System.Drawing.Size(271, 14);
            this.lblMessage1.SuffixColor = System.Drawing.Color.Red;
            this.lblMessage1.SuffixText = "";
            this.lblMessage1.TabIndex = 1;
            this.lblMessage1.Text = "新系统中，颜色属性是唯一支持上传图片的属性。";
            // 
            // lblhelp
            // 
            this.lblhelp.AutoSize = true;
            this.lblhelp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblhelp.Location = new System.Drawing.Point(4, 6);
            this.lblhelp.Name = "lblhelp";
            this.lblhelp.ShowSuffix = false;
            this.lblhelp.Size = new System.Drawing.Size(57, 12);
            this.lblhelp.SuffixColor = System.Drawing.Color.Red;
            this.lblhelp.SuffixText = "";
            this.lblhelp.TabIndex = 0;
            this.lblhelp.Text = "帮助说明";
            // 
            // oldColorPanel
            // 
            this.oldColorPanel.AutoScroll = true;
            this.oldColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oldColorPanel.Controls.Add(this.lblOldProp);
            this.oldColorPanel.Controls.Add(this.lblOldColor);
            this.oldColorPanel.Location = new System.Drawing.Point(8, 44);
            this.oldColorPanel.Name = "oldColorPanel";
            this.oldColorPanel.Size = new System.Drawing.Size(396, 100);
            this.oldColorPanel.TabIndex = 1;
            // 
            // lblOldProp
            // 
            this.lblOldProp.AutoSize = true;
            this.lblOldProp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOldProp.Location = new System.Drawing.Point(9, 6);
            this.lblOldProp.Name = "lblOldProp";
            this.lblOldProp.ShowSuffix = false;
            this.lblOldProp.Size = new System.Drawing.Size(57, 12);
            this.lblOldProp.SuffixColor = System.Drawing.Color.Red;
            this.lblOldProp.SuffixText = "";
            this.lblOldProp.TabIndex = 0;
            this.lblOldProp.Text = "原有数据";
            // 
            // lblOldColor
            // 
            this.lblOldColor.AutoSize = true;
            this.lblOldColor.Location = new System.Drawing.Point(25, 27);
            this.lblOldColor.Name = "lblOldColor";
            this.lblOldColor.ShowSuffix = false;
            this.lblOldColor.Size = new System.Drawing.Size(43, 14);
            this.lblOldColor.SuffixColor = System.Drawing.Color.Red;
            this.lblOldColor.SuffixText = "";
            this.lblOldColor.TabIndex = 1;
            this.lblOldColor.Text = "颜色：";
            // 
            // lblEditColorProp
            // 
            this.lblEditColorProp.AutoSize = true;
            this.lblEditColorProp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEditColorProp.Location = new System.Drawing.Point(12, 13);
            this.lblEditColorProp.Name = "lblEditColorProp";
            this.lblEditColorProp.ShowSuffix = false;
            this.lblEditColorProp.Size = new System.Drawing.Size(119, 16);
            this.lblEditColorProp.SuffixColor = System.Drawing.Color.Red;
            this.lblEditColorProp.SuffixText = "";
            this.lblEditColorProp.TabIndex = 0;
            this.lblEditColorProp.Text = "编辑属性-颜色";
            // 
            // TranColorUCLView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.newColorPanel);
            this.Controls.Add(this.helpPanel);
            this.Controls.Add(this.oldColorPanel);
            this.Controls.Add(this.lblEditColorProp);
            this.Name = "TranColorUCL";
            this.Size = new System.Drawing.Size(791, 420);
            this.Load += new System.EventHandler(this.TranColorUCL_Load);
            this.newColorPanel.ResumeLayout(false);
            this.newColorPanel.PerformLayout();
            this.helpPanel.ResumeLayout(false);
            this.helpPanel.PerformLayout();
            this.oldColorPanel.ResumeLayout(false);
            this.oldColorPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenLabel lblEditColorProp;
        private System.Windows.Forms.Panel oldColorPanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblOldProp;
        private System.Windows.Forms.Panel helpPanel;
        private System.Windows.Forms.Panel newColorPanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblOldColor;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblNewProp;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblhelp;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblMessage1;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblMessage2;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblMessage3;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblNewColor;
        private System.Windows.Forms.Panel comparePanel;
    }
}
