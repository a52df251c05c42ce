namespace Renrafen.Tool.ComModule.Item.View
{
    partial class TranSizeUCLView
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

        private void InitializeComponent()
        {
            this.newSizepanel = new System.Windows.Forms.Panel();
            this.comparePanel = new System.Windows.Forms.Panel();
            this.lblNewProp = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblNewSize = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.oldSizePanel = new System.Windows.Forms.Panel();
            this.lblOldProp = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblOldSize = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.helpPanel = new System.Windows.Forms.Panel();
            this.lblMessage2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblMessage1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblhelp = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblEditColorProp = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.newSizepanel.SuspendLayout();
            this.oldSizePanel.SuspendLayout();
            this.helpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // newSizepanel
            // 
            this.newSizepanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newSizepanel.Controls.Add(this.comparePanel);
            this.newSizepanel.Controls.Add(this.lblNewProp);
            this.newSizepanel.Controls.Add(this.lblNewSize);
            this.newSizepanel.Location = new System.Drawing.Point(10, 143);
            this.newSizepanel.Name = "newSizepanel";
            this.newSizepanel.Size = new System.Drawing.Size(778, 269);
            this.newSizepanel.TabIndex = 7;
            // 
            // comparePanel
            // 
            this.comparePanel.AutoScroll = true;
            this.comparePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.comparePanel.Location = new System.Drawing.Point(61, 35);
            this.comparePanel.Name = "comparePanel";
            this.comparePanel.Size = new System.Drawing.Size(712, 231);
            this.comparePanel.TabIndex = 4;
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
            // lblNewSize
            // 
            this.lblNewSize.AutoSize = true;
            this.lblNewSize.Location = new System.Drawing.Point(25, 35);
            this.lblNewSize.Name = "lblNewSize";
            this.lblNewSize.ShowSuffix = false;
            this.lblNewSize.Size = new System.Drawing.Size(43, 14);
            this.lblNewSize.SuffixColor = System.Drawing.Color.Red;
            this.lblNewSize.SuffixText = "";
            this.lblNewSize.TabIndex = 2;
            this.lblNewSize.Text = "尺码：";
            // 
            // oldSizePanel
            // 
            this.oldSizePanel.AutoScroll = true;
            this.oldSizePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oldSizePanel.Controls.Add(this.lblOldProp);
            this.oldSizePanel.Controls.Add(this.lblOldSize);
            this.oldSizePanel.Location = new System.Drawing.Point(10, 40);
            this.oldSizePanel.Name = "oldSizePanel";
            this.oldSizePanel.Size = new System.Drawing.Size(394, 100);
            this.oldSizePanel.TabIndex = 5;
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
            // lblOldSize
            // 
            this.lblOldSize.AutoSize = true;
            this.lblOldSize.Location = new System.Drawing.Point(25, 27);
            this.lblOldSize.Name = "lblOldSize";
            this.lblOldSize.ShowSuffix = false;
            this.lblOldSize.Size = new System.Drawing.Size(43, 14);
            this.lblOldSize.SuffixColor = System.Drawing.Color.Red;
            this.lblOldSize.SuffixText = "";
            this.lblOldSize.TabIndex = 1;
            this.lblOldSize.Text = "尺码：";
            // 
            // helpPanel
            // 
            this.helpPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.helpPanel.Controls.Add(this.lblMessage2);
            this.helpPanel.Controls.Add(this.lblMessage1);
            this.helpPanel.Controls.Add(this.lblhelp);
            this.helpPanel.Location = new System.Drawing.Point(405, 40);
            this.helpPanel.Name = "helpPanel";
            this.helpPanel.Size = new System.Drawing.Size(383, 100);
            this.helpPanel.TabIndex = 6;
            // 
            // lblMessage2
            // 
            this.lblMessage2.AutoSize = true;
            this.lblMessage2.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage2.Location = new System.Drawing.Point(8, 49);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.ShowSuffix = false;
            this.lblMessage2.Size = new System.Drawing.Size(247, 14);
            this.lblMessage2.SuffixColor = System.Drawing.Color.Red;
            this.lblMessage2.SuffixText = "";
            this.lblMessage2.TabIndex = 2;
            this.lblMessage2.Text = "请在下拉列表中选择与旧属性名匹配的项目。";
            // 
            // lblMessage1
            // 
            this.lblMessage1.AutoSize = true;
            this.lblMessage1.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage1.Location = new System.Drawing.Point(8, 27);
            this.lblMessage1.Name = "lblMessage1";
            this.lblMessage1.ShowSuffix = false;
            this.lblMessage1.Size = new System.Drawing.Size(295, 14);
            this.lblMessage1.SuffixColor = System.Drawing.Color.Red;
            this.lblMessage1.SuffixText = "";
            this.lblMessage1.TabIndex = 1;
            this.lblMessage1.Text = "新系统中，除颜色属性外，其余属性不支持上传图片。";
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
            // lblEditColorProp
            // 
            this.lblEditColorProp.AutoSize = true;
            this.lblEditColorProp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEditColorProp.Location = new System.Drawing.Point(14, 9);
            this.lblEditColorProp.Name = "lblEditColorProp";
            this.lblEditColorProp.ShowSuffix = false;
            this.lblEditColorProp.Size = new System.Drawing.Size(119, 16);
            this.lblEditColorProp.SuffixColor = System.Drawing.Color.Red;
            this.lblEditColorProp.SuffixText = "";
            this.lblEditColorProp.TabIndex = 4;
            this.lblEditColorProp.Text = "编辑属性-尺码";
            // 
            // TranSizeUCLView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.newSizepanel);
            this.Controls.Add(this.oldSizePanel);
            this.Controls.Add(this.helpPanel);
            this.Controls.Add(this.lblEditColorProp);
            this.Name = "TranSizeUCLView";
            this.Size = new System.Drawing.Size(791, 420);
            this.Load += new System.EventHandler(this.TranSizeUCLView_Load);
            this.newSizepanel.ResumeLayout(false);
            this.newSizepanel.PerformLayout();
            this.oldSizePanel.ResumeLayout(false);
            this.oldSizePanel.PerformLayout();
            this.helpPanel.ResumeLayout(false);
            this.helpPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel newSizepanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblNewSize;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblNewProp;
        private System.Windows.Forms.Panel oldSizePanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblOldSize;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblOldProp;
        private System.Windows.Forms.Panel helpPanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblMessage2;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblMessage1;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblhelp;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblEditColorProp;
        private System.Windows.Forms.Panel comparePanel;
    }
}
