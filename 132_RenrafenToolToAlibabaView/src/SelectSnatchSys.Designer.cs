// Per-tool copy of 071 Renrafen.Tool.Snatch.View.SelectSnatchSys (namespace changed), taken from 124's copy.
namespace Renrafen.Tool.ToAlibaba.View
{
    partial class SelectSnatchSys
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnSnatchAlibaba = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchPaipai = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchWG = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchSRJ = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchTHY = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchTaobao = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchTBLM = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(223, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "请单击下面的按钮到指定平台去抓取商品";
            // 
            // btnSnatchAlibaba
            // 
            this.btnSnatchAlibaba.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSnatchAlibaba.Location = new System.Drawing.Point(303, 28);
            this.btnSnatchAlibaba.Name = "btnSnatchAlibaba";
            this.btnSnatchAlibaba.Size = new System.Drawing.Size(137, 23);
            this.btnSnatchAlibaba.TabIndex = 26;
            this.btnSnatchAlibaba.Text = "1688全网";
            this.btnSnatchAlibaba.Click += new System.EventHandler(this.btnSnatchAlibaba_Click);
            // 
            // btnSnatchPaipai
            // 
            this.btnSnatchPaipai.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchPaipai.Location = new System.Drawing.Point(325, 139);
            this.btnSnatchPaipai.Name = "btnSnatchPaipai";
            this.btnSnatchPaipai.Size = new System.Drawing.Size(258, 23);
            this.btnSnatchPaipai.TabIndex = 25;
            this.btnSnatchPaipai.Text = "到拍拍、QQ网购上抓取";
            this.btnSnatchPaipai.Visible = false;
            this.btnSnatchPaipai.Click += new System.EventHandler(this.btnSnatchPaipai_Click);
            // 
            // btnSnatchWG
            // 
            this.btnSnatchWG.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSnatchWG.Location = new System.Drawing.Point(14, 28);
            this.btnSnatchWG.Name = "btnSnatchWG";
            this.btnSnatchWG.Size = new System.Drawing.Size(137, 23);
            this.btnSnatchWG.TabIndex = 63;
            this.btnSnatchWG.Text = "1688微供市场";
            this.btnSnatchWG.Click += new System.EventHandler(this.btnSnatchWG_Click);
            // 
            // btnSnatchSRJ
            // 
            this.btnSnatchSRJ.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSnatchSRJ.Location = new System.Drawing.Point(14, 28);
            this.btnSnatchSRJ.Name = "btnSnatchSRJ";
            this.btnSnatchSRJ.Size = new System.Drawing.Size(137, 23);
            this.btnSnatchSRJ.TabIndex = 62;
            this.btnSnatchSRJ.Text = "1688商人节特惠市场";
            this.btnSnatchSRJ.Visible = false;
            this.btnSnatchSRJ.Click += new System.EventHandler(this.btnSnatchSRJ_Click);
            // 
            // btnSnatchTHY
            // 
            this.btnSnatchTHY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSnatchTHY.Location = new System.Drawing.Point(160, 28);
            this.btnSnatchTHY.Name = "btnSnatchTHY";
            this.btnSnatchTHY.Size = new System.Drawing.Size(137, 23);
            this.btnSnatchTHY.TabIndex = 64;
            this.btnSnatchTHY.Text = "1688淘货源市场";
            this.btnSnatchTHY.Click += new System.EventHandler(this.btnSnatchTHY_Click);
            // 
            // btnSnatchTaobao
            // 
            this.btnSnatchTaobao.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSnatchTaobao.Location = new System.Drawing.Point(14, 63);
            this.btnSnatchTaobao.Name = "btnSnatchTaobao";
            this.btnSnatchTaobao.Size = new System.Drawing.Size(137, 23);
            this.btnSnatchTaobao.TabIndex = 24;
            this.btnSnatchTaobao.Text = "淘宝/天猫";
            this.btnSnatchTaobao.Click += new System.EventHandler(this.btnSnatchTaobao_Click);
            // 
            // btnSnatchTBLM
            // 
            this.btnSnatchTBLM.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSnatchTBLM.Location = new System.Drawing.Point(160, 63);
            this.btnSnatchTBLM.Name = "btnSnatchTBLM";
            this.btnSnatchTBLM.Size = new System.Drawing.Size(137, 23);
            this.btnSnatchTBLM.TabIndex = 65;
            this.btnSnatchTBLM.Text = "淘宝联盟";
            this.btnSnatchTBLM.Click += new System.EventHandler(this.btnSnatchTBLM_Click);
            // 
            // SelectSnatchSys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 101);
            this.Controls.Add(this.btnSnatchTHY);
            this.Controls.Add(this.btnSnatchWG);
            this.Controls.Add(this.btnSnatchAlibaba);
            this.Controls.Add(this.btnSnatchPaipai);
            this.Controls.Add(this.btnSnatchTaobao);
            this.Controls.Add(this.btnSnatchTBLM);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSnatchSRJ);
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
        private DevExpress.XtraEditors.SimpleButton btnSnatchWG;
        private DevExpress.XtraEditors.SimpleButton btnSnatchSRJ;
        private DevExpress.XtraEditors.SimpleButton btnSnatchTHY;
        private DevExpress.XtraEditors.SimpleButton btnSnatchTaobao;
        private DevExpress.XtraEditors.SimpleButton btnSnatchTBLM;
    }
}
