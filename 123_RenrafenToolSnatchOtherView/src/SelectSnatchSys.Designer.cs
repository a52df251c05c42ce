namespace Renrafen.Tool.SnatchOther.View
{
    partial class SelectSnatchSys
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnSnatchAlibaba = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchPaipai = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchTaobao = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(223, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "请单击下面的按钮到指定平台去抓取商品";
            // 
            // btnSnatchAlibaba
            // 
            this.btnSnatchAlibaba.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchAlibaba.Location = new System.Drawing.Point(9, 145);
            this.btnSnatchAlibaba.Name = "btnSnatchAlibaba";
            this.btnSnatchAlibaba.Size = new System.Drawing.Size(258, 23);
            this.btnSnatchAlibaba.TabIndex = 26;
            this.btnSnatchAlibaba.Text = "到阿里巴巴上抓取";
            this.btnSnatchAlibaba.Visible = false;
            this.btnSnatchAlibaba.Click += new System.EventHandler(this.btnSnatchAlibaba_Click);
            // 
            // btnSnatchPaipai
            // 
            this.btnSnatchPaipai.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchPaipai.Location = new System.Drawing.Point(9, 106);
            this.btnSnatchPaipai.Name = "btnSnatchPaipai";
            this.btnSnatchPaipai.Size = new System.Drawing.Size(258, 23);
            this.btnSnatchPaipai.TabIndex = 25;
            this.btnSnatchPaipai.Text = "到拍拍、QQ网购上抓取";
            this.btnSnatchPaipai.Visible = false;
            this.btnSnatchPaipai.Click += new System.EventHandler(this.btnSnatchPaipai_Click);
            // 
            // btnSnatchTaobao
            // 
            this.btnSnatchTaobao.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchTaobao.Location = new System.Drawing.Point(7, 66);
            this.btnSnatchTaobao.Name = "btnSnatchTaobao";
            this.btnSnatchTaobao.Size = new System.Drawing.Size(260, 23);
            this.btnSnatchTaobao.TabIndex = 24;
            this.btnSnatchTaobao.Text = "到淘宝、天猫上抓取";
            this.btnSnatchTaobao.Visible = false;
            this.btnSnatchTaobao.Click += new System.EventHandler(this.btnSnatchTaobao_Click);
            // 
            // SelectSnatchSys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 208);
            this.Controls.Add(this.btnSnatchAlibaba);
            this.Controls.Add(this.btnSnatchPaipai);
            this.Controls.Add(this.btnSnatchTaobao);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectSnatchSys";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择抓取商品的平台";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnSnatchAlibaba;
        private DevExpress.XtraEditors.SimpleButton btnSnatchPaipai;
        private DevExpress.XtraEditors.SimpleButton btnSnatchTaobao;
    }
}
