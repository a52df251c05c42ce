namespace Renrafen.Tool.BookGather.View
{
    partial class URLGatheUC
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rtxtBUrls = new DevExpress.XtraEditors.MemoEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.linkGatheSet = new System.Windows.Forms.LinkLabel();
            this.lab_sourceOrder = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtBUrls.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.rtxtBUrls);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.linkGatheSet);
            this.groupBox1.Controls.Add(this.lab_sourceOrder);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(575, 496);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "按网址采集";
            // 
            // rtxtBUrls
            // 
            this.rtxtBUrls.EditValue = "";
            this.rtxtBUrls.Location = new System.Drawing.Point(23, 99);
            this.rtxtBUrls.Name = "rtxtBUrls";
            this.rtxtBUrls.Size = new System.Drawing.Size(532, 327);
            this.rtxtBUrls.TabIndex = 93;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(21, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(295, 14);
            this.label4.TabIndex = 92;
            this.label4.Text = "请输入一个图书地址后，换行，再输入另一个图书地址";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Maroon;
            this.label3.Location = new System.Drawing.Point(21, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(346, 14);
            this.label3.TabIndex = 91;
            this.label3.Text = "图书地址示例：http://product.dangdang.com/23654989.html";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(499, 14);
            this.label1.TabIndex = 90;
            this.label1.Text = "将当当、亚马逊、京东、新华文轩图书详情地址复制到下面的文本框中，点击【下一步】即可";
            // 
            // linkGatheSet
            // 
            this.linkGatheSet.AutoSize = true;
            this.linkGatheSet.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkGatheSet.Location = new System.Drawing.Point(362, 453);
            this.linkGatheSet.Name = "linkGatheSet";
            this.linkGatheSet.Size = new System.Drawing.Size(55, 14);
            this.linkGatheSet.TabIndex = 89;
            this.linkGatheSet.TabStop = true;
            this.linkGatheSet.Text = "重新设置";
            this.linkGatheSet.Visible = false;
            this.linkGatheSet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkGatheSet_LinkClicked);
            // 
            // lab_sourceOrder
            // 
            this.lab_sourceOrder.AutoSize = true;
            this.lab_sourceOrder.Location = new System.Drawing.Point(21, 453);
            this.lab_sourceOrder.Name = "lab_sourceOrder";
            this.lab_sourceOrder.Size = new System.Drawing.Size(279, 14);
            this.lab_sourceOrder.TabIndex = 88;
            this.lab_sourceOrder.Text = "平台采集顺序：1.当当 2.亚马逊 3.京东 4.新华文轩";
            this.lab_sourceOrder.Visible = false;
            // 
            // URLGatheUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "URLGatheUC";
            this.Size = new System.Drawing.Size(575, 502);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.URLGatheUC_Paint);
            this.SizeChanged += new System.EventHandler(this.URLGatheUC_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rtxtBUrls.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel linkGatheSet;
        private System.Windows.Forms.Label lab_sourceOrder;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.MemoEdit rtxtBUrls;
    }
}
