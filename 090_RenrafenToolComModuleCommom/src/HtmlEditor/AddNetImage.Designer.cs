namespace Renrafen.Tool.ComModule.Commom.HtmlEditor
{
    partial class AddNetImage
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
            this.myLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtPicUrl = new System.Windows.Forms.TextBox();
            this.myLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btnTestPic = new DevExpress.XtraEditors.SimpleButton();
            this.btnInsert = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.Location = new System.Drawing.Point(10, 8);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.ShowSuffix = false;
            this.myLabel1.Size = new System.Drawing.Size(113, 12);
            this.myLabel1.SuffixColor = System.Drawing.Color.Red;
            this.myLabel1.SuffixText = "";
            this.myLabel1.TabIndex = 0;
            this.myLabel1.Text = "请输入网络图片地址";
            // 
            // txtPicUrl
            // 
            this.txtPicUrl.Location = new System.Drawing.Point(12, 24);
            this.txtPicUrl.Multiline = true;
            this.txtPicUrl.Name = "txtPicUrl";
            this.txtPicUrl.Size = new System.Drawing.Size(379, 52);
            this.txtPicUrl.TabIndex = 1;
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.Location = new System.Drawing.Point(8, 79);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.ShowSuffix = false;
            this.myLabel2.Size = new System.Drawing.Size(275, 12);
            this.myLabel2.SuffixColor = System.Drawing.Color.Red;
            this.myLabel2.SuffixText = "";
            this.myLabel2.TabIndex = 2;
            this.myLabel2.Text = "(示例：http://img.example/images/test.jpg)";
            // 
            // btnTestPic
            // 
            this.btnTestPic.Location = new System.Drawing.Point(124, 100);
            this.btnTestPic.Name = "btnTestPic";
            this.btnTestPic.Size = new System.Drawing.Size(90, 23);
            this.btnTestPic.TabIndex = 3;
            this.btnTestPic.Text = "测试图片可用性";
            this.btnTestPic.Click += new System.EventHandler(this.btnTestPic_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new System.Drawing.Point(227, 100);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(75, 23);
            this.btnInsert.TabIndex = 4;
            this.btnInsert.Text = "插入";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(315, 100);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // AddNetImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 135);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnTestPic);
            this.Controls.Add(this.myLabel2);
            this.Controls.Add(this.txtPicUrl);
            this.Controls.Add(this.myLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(409, 167);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(409, 167);
            this.Name = "AddNetImage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加网络图片";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Renrafen.ToolBox.Controls.RenrafenLabel myLabel1;
        private System.Windows.Forms.TextBox txtPicUrl;
        private Renrafen.ToolBox.Controls.RenrafenLabel myLabel2;
        private DevExpress.XtraEditors.SimpleButton btnTestPic;
        private DevExpress.XtraEditors.SimpleButton btnInsert;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
