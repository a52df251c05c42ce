namespace Renrafen.Tool.ComModule.Item.View
{
    partial class CheckTransedPaipaiSellProDataUCLView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.lblCheckData = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.myPanel2 = new System.Windows.Forms.Panel();
            this.lblOldData = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblOldSize = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.oldColorPanel = new System.Windows.Forms.Panel();
            this.lblOldColor = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.oldSizePanel = new System.Windows.Forms.Panel();
            this.OldDataPanel = new System.Windows.Forms.Panel();
            this.lblNewData = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.newDataPanel = new System.Windows.Forms.Panel();
            this.newSizePanel = new System.Windows.Forms.Panel();
            this.lblNewSize = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.newColorPanel = new System.Windows.Forms.Panel();
            this.lblNewColor = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.myPanel2.SuspendLayout();
            this.oldColorPanel.SuspendLayout();
            this.oldSizePanel.SuspendLayout();
            this.OldDataPanel.SuspendLayout();
            this.newDataPanel.SuspendLayout();
            this.newSizePanel.SuspendLayout();
            this.newColorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCheckData
            // 
            this.lblCheckData.AutoSize = true;
            this.lblCheckData.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCheckData.Location = new System.Drawing.Point(5, 5);
            this.lblCheckData.Name = "lblCheckData";
            this.lblCheckData.ShowSuffix = false;
            this.lblCheckData.Size = new System.Drawing.Size(76, 16);
            this.lblCheckData.SuffixColor = System.Drawing.Color.Red;
            this.lblCheckData.SuffixText = "";
            this.lblCheckData.TabIndex = 0;
            this.lblCheckData.Text = "核对信息";
            // 
            // myPanel2
            // 
            this.myPanel2.Controls.Add(this.lblCheckData);
            this.myPanel2.Location = new System.Drawing.Point(3, 3);
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Size = new System.Drawing.Size(785, 24);
            this.myPanel2.TabIndex = 3;
            // 
            // lblOldData
            // 
            this.lblOldData.AutoSize = true;
            this.lblOldData.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOldData.Location = new System.Drawing.Point(5, 12);
            this.lblOldData.Name = "lblOldData";
            this.lblOldData.ShowSuffix = false;
            this.lblOldData.Size = new System.Drawing.Size(67, 14);
            this.lblOldData.SuffixColor = System.Drawing.Color.Red;
            this.lblOldData.SuffixText = "";
            this.lblOldData.TabIndex = 0;
            this.lblOldData.Text = "原有数据";
            // 
            // lblOldSize
            // 
            this.lblOldSize.AutoSize = true;
            this.lblOldSize.Location = new System.Drawing.Point(4, 4);
            this.lblOldSize.Name = "lblOldSize";
            this.lblOldSize.ShowSuffix = false;
            this.lblOldSize.Size = new System.Drawing.Size(43, 14);
            this.lblOldSize.SuffixColor = System.Drawing.Color.Red;
            this.lblOldSize.SuffixText = "";
            this.lblOldSize.TabIndex = 2;
            this.lblOldSize.Text = "尺码：";
            // 
            // oldColorPanel
            // 
            this.oldColorPanel.AutoScroll = true;
            this.oldColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oldColorPanel.Controls.Add(this.lblOldColor);
            this.oldColorPanel.Location = new System.Drawing.Point(9, 30);
            this.oldColorPanel.Name = "oldColorPanel";
            this.oldColorPanel.Size = new System.Drawing.Size(375, 143);
            this.oldColorPanel.TabIndex = 3;
            // 
            // lblOldColor
            // 
            this.lblOldColor.AutoSize = true;
            this.lblOldColor.Location = new System.Drawing.Point(4, 4);
            this.lblOldColor.Name = "lblOldColor";
            this.lblOldColor.ShowSuffix = false;
            this.lblOldColor.Size = new System.Drawing.Size(43, 14);
            this.lblOldColor.SuffixColor = System.Drawing.Color.Red;
            this.lblOldColor.SuffixText = "";
            this.lblOldColor.TabIndex = 1;
            this.lblOldColor.Text = "颜色：";
            // 
            // oldSizePanel
            // 
            this.oldSizePanel.AutoScroll = true;
            this.oldSizePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oldSizePanel.Controls.Add(this.lblOldSize);
            this.oldSizePanel.Location = new System.Drawing.Point(9, 176);
            this.oldSizePanel.Name = "oldSizePanel";
            this.oldSizePanel.Size = new System.Drawing.Size(375, 196);
            this.oldSizePanel.TabIndex = 4;
            // 
            // OldDataPanel
            // 
            this.OldDataPanel.Controls.Add(this.oldSizePanel);
            this.OldDataPanel.Controls.Add(this.oldColorPanel);
            this.OldDataPanel.Controls.Add(this.lblOldData);
            this.OldDataPanel.Location = new System.Drawing.Point(3, 32);
            this.OldDataPanel.Name = "OldDataPanel";
            this.OldDataPanel.Size = new System.Drawing.Size(387, 375);
            this.OldDataPanel.TabIndex = 1;
            // 
            // lblNewData
            // 
            this.lblNewData.AutoSize = true;
            this.lblNewData.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNewData.Location = new System.Drawing.Point(4, 12);
            this.lblNewData.Name = "lblNewData";
            this.lblNewData.ShowSuffix = false;
            this.lblNewData.Size = new System.Drawing.Size(52, 14);
            this.lblNewData.SuffixColor = System.Drawing.Color.Red;
            this.lblNewData.SuffixText = "";
            this.lblNewData.TabIndex = 1;
            this.lblNewData.Text = "新数据";
            // 
            // newDataPanel
            // 
            this.newDataPanel.Controls.Add(this.newSizePanel);
            this.newDataPanel.Controls.Add(this.newColorPanel);
            this.newDataPanel.Controls.Add(this.lblNewData);
            this.newDataPanel.Location = new System.Drawing.Point(396, 32);
            this.newDataPanel.Name = "newDataPanel";
            this.newDataPanel.Size = new System.Drawing.Size(392, 375);
            this.newDataPanel.TabIndex = 2;
            // 
            // newSizePanel
            // 
            this.newSizePanel.AutoScroll = true;
            this.newSizePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newSizePanel.Controls.Add(this.lblNewSize);
            this.newSizePanel.Location = new System.Drawing.Point(10, 176);
            this.newSizePanel.Name = "newSizePanel";
            this.newSizePanel.Size = new System.Drawing.Size(379, 196);
            this.newSizePanel.TabIndex = 5;
            // 
            // lblNewSize
            // 
            this.lblNewSize.AutoSize = true;
            this.lblNewSize.Location = new System.Drawing.Point(4, 4);
            this.lblNewSize.Name = "lblNewSize";
            this.lblNewSize.ShowSuffix = false;
            this.lblNewSize.Size = new System.Drawing.Size(43, 14);
            this.lblNewSize.SuffixColor = System.Drawing.Color.Red;
            this.lblNewSize.SuffixText = "";
            this.lblNewSize.TabIndex = 2;
            this.lblNewSize.Text = "尺码：";
            // 
            // newColorPanel
            // 
            this.newColorPanel.AutoScroll = true;
            this.newColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newColorPanel.Controls.Add(this.lblNewColor);
            this.newColorPanel.Location = new System.Drawing.Point(10, 29);
            this.newColorPanel.Name = "newColorPanel";
            this.newColorPanel.Size = new System.Drawing.Size(379, 143);
            this.newColorPanel.TabIndex = 4;
            // 
            // lblNewColor
            // 
            this.lblNewColor.AutoSize = true;
            this.lblNewColor.Location = new System.Drawing.Point(4, 3);
            this.lblNewColor.Name = "lblNewColor";
            this.lblNewColor.ShowSuffix = false;
            this.lblNewColor.Size = new System.Drawing.Size(43, 14);
            this.lblNewColor.SuffixColor = System.Drawing.Color.Red;
            this.lblNewColor.SuffixText = "";
            this.lblNewColor.TabIndex = 1;
            this.lblNewColor.Text = "颜色：";
            // 
            // CheckTransedPaipaiSellProDataUCLView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myPanel2);
            this.Controls.Add(this.newDataPanel);
            this.Controls.Add(this.OldDataPanel);
            this.Name = "CheckTransedPaipaiSellProDataUCLView";
            this.Size = new System.Drawing.Size(791, 420);
            this.Load += new System.EventHandler(this.CheckTransedPaipaiSellProDataUCLView_Load);
            this.myPanel2.ResumeLayout(false);
            this.myPanel2.PerformLayout();
            this.oldColorPanel.ResumeLayout(false);
            this.oldColorPanel.PerformLayout();
            this.oldSizePanel.ResumeLayout(false);
            this.oldSizePanel.PerformLayout();
            this.OldDataPanel.ResumeLayout(false);
            this.OldDataPanel.PerformLayout();
            this.newDataPanel.ResumeLayout(false);
            this.newDataPanel.PerformLayout();
            this.newSizePanel.ResumeLayout(false);
            this.newSizePanel.PerformLayout();
            this.newColorPanel.ResumeLayout(false);
            this.newColorPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenLabel lblCheckData;
        private System.Windows.Forms.Panel myPanel2;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblOldData;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblOldSize;
        private System.Windows.Forms.Panel oldColorPanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblOldColor;
        private System.Windows.Forms.Panel oldSizePanel;
        private System.Windows.Forms.Panel OldDataPanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblNewData;
        private System.Windows.Forms.Panel newDataPanel;
        private System.Windows.Forms.Panel newColorPanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblNewColor;
        private System.Windows.Forms.Panel newSizePanel;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblNewSize;

    }
}
