using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.View
{
    partial class TipsView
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
            this.label2 = new System.Windows.Forms.Label();
            this.btnSnatchTaobao = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.linkHowToSnatch = new System.Windows.Forms.LinkLabel();
            this.btnSnatchPaipai = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchAlibaba = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchUrl = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkNoAlert = new System.Windows.Forms.CheckBox();
            this.txtKeys = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnBatchSnatch = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchSort = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchWhole = new DevExpress.XtraEditors.SimpleButton();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(576, 46);
            this.label1.TabIndex = 0;
            this.label1.Text = "    抓取商品工具可以从淘宝、天猫、拍拍、拍拍商城、阿里巴巴上抓取任意店铺的商品及其图片，并上传到淘宝/拍拍店，或导出淘宝/拍拍/阿里巴巴数据包。抓取、跨平台转换、图片" +
                "搬家、上传/导出等过程一步到位，简单易用，是您网店上货、复制店铺商品、做代理数据包的好帮手。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label2.Location = new System.Drawing.Point(23, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(543, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "A、您可以在下面的文本框中输入待抓取商品的关键词，然后单击该文本框下面的按钮。示例：连衣裙";
            // 
            // btnSnatchTaobao
            // 
            this.btnSnatchTaobao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnSnatchTaobao.Location = new System.Drawing.Point(41, 139);
            this.btnSnatchTaobao.Name = "btnSnatchTaobao";
            this.btnSnatchTaobao.Size = new System.Drawing.Size(143, 23);
            this.btnSnatchTaobao.TabIndex = 11;
            this.btnSnatchTaobao.Text = "到淘宝、天猫上抓取";
            this.btnSnatchTaobao.Click += new System.EventHandler(this.btnSnatchTaobao_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(199, 14);
            this.label3.TabIndex = 12;
            this.label3.Text = "开始使用本工具前，请先阅读帮助：\r\n";
            // 
            // linkHowToSnatch
            // 
            this.linkHowToSnatch.AutoSize = true;
            this.linkHowToSnatch.BackColor = System.Drawing.Color.Transparent;
            this.linkHowToSnatch.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkHowToSnatch.Location = new System.Drawing.Point(232, 63);
            this.linkHowToSnatch.Name = "linkHowToSnatch";
            this.linkHowToSnatch.Size = new System.Drawing.Size(91, 14);
            this.linkHowToSnatch.TabIndex = 21;
            this.linkHowToSnatch.TabStop = true;
            this.linkHowToSnatch.Text = "如何抓取商品？";
            this.linkHowToSnatch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHowToSnatch_LinkClicked);
            // 
            // btnSnatchPaipai
            // 
            this.btnSnatchPaipai.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnSnatchPaipai.Location = new System.Drawing.Point(190, 139);
            this.btnSnatchPaipai.Name = "btnSnatchPaipai";
            this.btnSnatchPaipai.Size = new System.Drawing.Size(148, 23);
            this.btnSnatchPaipai.TabIndex = 22;
            this.btnSnatchPaipai.Text = "到拍拍、拍拍商城上抓取";
            this.btnSnatchPaipai.Click += new System.EventHandler(this.btnSnatchPaipai_Click);
            // 
            // btnSnatchAlibaba
            // 
            this.btnSnatchAlibaba.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnSnatchAlibaba.Location = new System.Drawing.Point(344, 139);
            this.btnSnatchAlibaba.Name = "btnSnatchAlibaba";
            this.btnSnatchAlibaba.Size = new System.Drawing.Size(137, 23);
            this.btnSnatchAlibaba.TabIndex = 23;
            this.btnSnatchAlibaba.Text = "到阿里巴巴上抓取";
            this.btnSnatchAlibaba.Click += new System.EventHandler(this.btnSnatchAlibaba_Click);
            // 
            // btnSnatchUrl
            // 
            this.btnSnatchUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnSnatchUrl.Location = new System.Drawing.Point(450, 258);
            this.btnSnatchUrl.Name = "btnSnatchUrl";
            this.btnSnatchUrl.Size = new System.Drawing.Size(138, 23);
            this.btnSnatchUrl.TabIndex = 24;
            this.btnSnatchUrl.Text = "抓取该地址的商品";
            this.btnSnatchUrl.Click += new System.EventHandler(this.btnSnatchUrl_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(23, 183);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(542, 14);
            this.label4.TabIndex = 25;
            this.label4.Text = "B、您也可以在下面的输入框中输入所有支持平台的店铺或商品地址，然后单击该文本框右方按钮抓取";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(41, 230);
            this.txtUrl.Multiline = true;
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtUrl.Size = new System.Drawing.Size(404, 49);
            this.txtUrl.TabIndex = 26;
            this.txtUrl.TextChanged += new System.EventHandler(this.txtUrl_TextChanged);
            this.txtUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUrl_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnCancel.Location = new System.Drawing.Point(507, 367);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkNoAlert
            // 
            this.chkNoAlert.AutoSize = true;
            this.chkNoAlert.Location = new System.Drawing.Point(16, 370);
            this.chkNoAlert.Name = "chkNoAlert";
            this.chkNoAlert.Size = new System.Drawing.Size(98, 18);
            this.chkNoAlert.TabIndex = 28;
            this.chkNoAlert.Text = "下次不再提示";
            this.chkNoAlert.UseVisualStyleBackColor = true;
            // 
            // txtKeys
            // 
            this.txtKeys.Location = new System.Drawing.Point(41, 104);
            this.txtKeys.Multiline = true;
            this.txtKeys.Name = "txtKeys";
            this.txtKeys.Size = new System.Drawing.Size(543, 27);
            this.txtKeys.TabIndex = 31;
            this.txtKeys.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeys_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 206);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(315, 14);
            this.label5.TabIndex = 32;
            this.label5.Text = "示例：http://detail.china.alibaba.com/offer/1252259695";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label6.Location = new System.Drawing.Point(25, 298);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(230, 14);
            this.label6.TabIndex = 33;
            this.label6.Text = "C、您还可以单击下面的按钮进行批量抓取";
            // 
            // btnBatchSnatch
            // 
            this.btnBatchSnatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnBatchSnatch.Location = new System.Drawing.Point(42, 328);
            this.btnBatchSnatch.Name = "btnBatchSnatch";
            this.btnBatchSnatch.Size = new System.Drawing.Size(123, 23);
            this.btnBatchSnatch.TabIndex = 34;
            this.btnBatchSnatch.Text = "批量抓取";
            this.btnBatchSnatch.Click += new System.EventHandler(this.btnBatchSnatch_Click);
            // 
            // btnSnatchSort
            // 
            this.btnSnatchSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnSnatchSort.Location = new System.Drawing.Point(462, 328);
            this.btnSnatchSort.Name = "btnSnatchSort";
            this.btnSnatchSort.Size = new System.Drawing.Size(123, 23);
            this.btnSnatchSort.TabIndex = 35;
            this.btnSnatchSort.Text = "按店铺分类抓取";
            this.btnSnatchSort.Visible = false;
            this.btnSnatchSort.Click += new System.EventHandler(this.btnSnatchSort_Click);
            // 
            // btnSnatchWhole
            // 
            this.btnSnatchWhole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnSnatchWhole.Location = new System.Drawing.Point(322, 328);
            this.btnSnatchWhole.Name = "btnSnatchWhole";
            this.btnSnatchWhole.Size = new System.Drawing.Size(123, 23);
            this.btnSnatchWhole.TabIndex = 36;
            this.btnSnatchWhole.Text = "整店抓取";
            this.btnSnatchWhole.Click += new System.EventHandler(this.btnSnatchWhole_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnImport.Location = new System.Drawing.Point(180, 328);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(123, 23);
            this.btnImport.TabIndex = 34;
            this.btnImport.Text = "导入抓取地址";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(13, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(584, 46);
            this.label7.TabIndex = 37;
            this.label7.Text = "     本工具可以从阿里巴巴和淘宝平台上抓取任意商品及其图片，并导出阿里巴巴数据包，以便上传到您自己的阿里网店中。抓取、导出三步搞定，简单易用，是您阿里巴巴网店上货的" +
                "好帮手。\r\n     有您的使用与反馈，我们将做得更好！";
            // 
            // TipsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 412);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnSnatchWhole);
            this.Controls.Add(this.btnSnatchSort);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnBatchSnatch);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtKeys);
            this.Controls.Add(this.chkNoAlert);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnSnatchUrl);
            this.Controls.Add(this.btnSnatchAlibaba);
            this.Controls.Add(this.btnSnatchPaipai);
            this.Controls.Add(this.linkHowToSnatch);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSnatchTaobao);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipsView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "抓取商品使用提示";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TipsView_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnSnatchTaobao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkHowToSnatch;
        private DevExpress.XtraEditors.SimpleButton btnSnatchPaipai;
        private DevExpress.XtraEditors.SimpleButton btnSnatchAlibaba;
        private DevExpress.XtraEditors.SimpleButton btnSnatchUrl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUrl;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.CheckBox chkNoAlert;
        private System.Windows.Forms.TextBox txtKeys;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.SimpleButton btnBatchSnatch;
        private DevExpress.XtraEditors.SimpleButton btnSnatchSort;
        private DevExpress.XtraEditors.SimpleButton btnSnatchWhole;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private System.Windows.Forms.Label label7;
    }
}
