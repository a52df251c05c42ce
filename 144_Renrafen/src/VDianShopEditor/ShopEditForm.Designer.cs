using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Controls;

namespace VDianShopEditor
{
    partial class ShopEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopEditForm));
            this.userText = new DevExpress.XtraEditors.TextEdit();
            this.shopText = new DevExpress.XtraEditors.TextEdit();
            this.shopLabel = new DevExpress.XtraEditors.LabelControl();
            this.basePanel = new DevExpress.XtraEditors.GroupControl();
            this.SssLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.remarkMentText = new System.Windows.Forms.TextBox();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.getCookieFromIEButton = new DevExpress.XtraEditors.SimpleButton();
            this.pasteFromClipboardButton = new DevExpress.XtraEditors.SimpleButton();
            this.SssLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.SssLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.noteLabel = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.countNote = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.userText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.basePanel)).BeginInit();
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // userText
            // 
            this.userText.Location = new System.Drawing.Point(92, 8);
            this.userText.Name = "userText";
            this.userText.Size = new System.Drawing.Size(215, 21);
            this.userText.TabIndex = 1;
            this.userText.EditValueChanged += new System.EventHandler(this.userText_EditValueChanged);
            // 
            // shopText
            // 
            this.shopText.Location = new System.Drawing.Point(92, 35);
            this.shopText.Name = "shopText";
            this.shopText.Size = new System.Drawing.Size(214, 21);
            this.shopText.TabIndex = 2;
            // 
            // shopLabel
            // 
            this.shopLabel.Location = new System.Drawing.Point(316, 40);
            this.shopLabel.Name = "shopLabel";
            this.shopLabel.Size = new System.Drawing.Size(86, 14);
            this.shopLabel.TabIndex = 5;
            this.shopLabel.Text = "（值为1~10）";
            // 
            // toolsPanel
            // 
            this.basePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.basePanel.Controls.Add(this.SssLabel3);
            this.basePanel.Controls.Add(this.remarkMentText);
            this.basePanel.Controls.Add(this.linkLabel5);
            this.basePanel.Controls.Add(this.getCookieFromIEButton);
            this.basePanel.Controls.Add(this.pasteFromClipboardButton);
            this.basePanel.Controls.Add(this.SssLabel2);
            this.basePanel.Controls.Add(this.SssLabel1);
            this.basePanel.Controls.Add(this.noteLabel);
            this.basePanel.Controls.Add(this.pictureEdit1);
            this.basePanel.Controls.Add(this.userText);
            this.basePanel.Controls.Add(this.shopText);
            this.basePanel.Controls.Add(this.shopLabel);
            this.basePanel.Location = new System.Drawing.Point(2, 0);
            this.basePanel.Name = "toolsPanel";
            this.basePanel.Size = new System.Drawing.Size(445, 255);
            this.basePanel.TabIndex = 11;
            this.basePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox15_Paint);
            // 
            // SssLabel3
            // 
            this.SssLabel3.AutoSize = true;
            this.SssLabel3.Location = new System.Drawing.Point(34, 78);
            this.SssLabel3.Name = "zsLabel1";
            this.SssLabel3.ShowSuffix = true;
            this.SssLabel3.Size = new System.Drawing.Size(50, 14);
            this.SssLabel3.SuffixColor = System.Drawing.Color.Red;
            this.SssLabel3.SuffixText = "（必填）";
            this.SssLabel3.TabIndex = 84;
            this.SssLabel3.Text = "备    注：";
            // 
            // remarkMentText
            // 
            this.remarkMentText.Location = new System.Drawing.Point(92, 75);
            this.remarkMentText.Multiline = true;
            this.remarkMentText.Name = "remarkTypeText";
            this.remarkMentText.PasswordChar = '*';
            this.remarkMentText.Size = new System.Drawing.Size(212, 120);
            this.remarkMentText.TabIndex = 76;
            // 
            // linkLabel5
            // 
            this.linkLabel5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel5.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel5.Location = new System.Drawing.Point(313, 104);
            this.linkLabel5.Name = Resources2.StringTable.GetText2(100400);
            this.linkLabel5.Size = new System.Drawing.Size(114, 16);
            this.linkLabel5.TabIndex = 79;
            this.linkLabel5.TabStop = true;
            this.linkLabel5.Text = Resources2.StringTable.GetText2(100440);
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // getCookieFromIEButton
            // 
            this.getCookieFromIEButton.Appearance.Options.UseTextOptions = true;
            this.getCookieFromIEButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.getCookieFromIEButton.Location = new System.Drawing.Point(310, 78);
            this.getCookieFromIEButton.Name = "QrLogButton";
            this.getCookieFromIEButton.Size = new System.Drawing.Size(126, 23);
            this.getCookieFromIEButton.TabIndex = 78;
            this.getCookieFromIEButton.Text = "从IE浏览器内自动获取";
            this.getCookieFromIEButton.Click += new System.EventHandler(this.getCookieFromIEButton_Click);
            // 
            // pasteFromClipboardButton
            // 
            this.pasteFromClipboardButton.Appearance.Options.UseTextOptions = true;
            this.pasteFromClipboardButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.pasteFromClipboardButton.Location = new System.Drawing.Point(310, 139);
            this.pasteFromClipboardButton.Name = "clearButton";
            this.pasteFromClipboardButton.Size = new System.Drawing.Size(126, 23);
            this.pasteFromClipboardButton.TabIndex = 80;
            this.pasteFromClipboardButton.Text = "从粘贴板获取";
            this.pasteFromClipboardButton.Click += new System.EventHandler(this.pasteFromClipboardButton_Click);
            // 
            // SssLabel2
            // 
            this.SssLabel2.AutoSize = true;
            this.SssLabel2.Location = new System.Drawing.Point(22, 41);
            this.SssLabel2.Name = "remarLabel1";
            this.SssLabel2.ShowSuffix = true;
            this.SssLabel2.Size = new System.Drawing.Size(62, 14);
            this.SssLabel2.SuffixColor = System.Drawing.Color.Red;
            this.SssLabel2.SuffixText = "（必填）";
            this.SssLabel2.TabIndex = 1;
            this.SssLabel2.Text = "淘宝Cookie：";
            // 
            // SssLabel1
            // 
            this.SssLabel1.AutoSize = true;
            this.SssLabel1.Location = new System.Drawing.Point(22, 10);
            this.SssLabel1.Name = "eqaSLabel1";
            this.SssLabel1.ShowSuffix = true;
            this.SssLabel1.Size = new System.Drawing.Size(62, 14);
            this.SssLabel1.SuffixColor = System.Drawing.Color.Red;
            this.SssLabel1.SuffixText = "（必填）";
            this.SssLabel1.TabIndex = 1;
            this.SssLabel1.Text = "淘宝采购帐号：";
            // 
            // noteLabel
            // 
            this.noteLabel.Location = new System.Drawing.Point(316, 10);
            this.noteLabel.Name = "aberLabel1";
            this.noteLabel.Size = new System.Drawing.Size(72, 14);
            this.noteLabel.TabIndex = 54;
            this.noteLabel.Text = "注意：用分号分开";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 255);
            this.pictureEdit1.Name = "picMainPage";
            this.pictureEdit1.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(445, 0);
            this.pictureEdit1.TabIndex = 17;
            // 
            // saveButton
            // 
            this.okButton.Location = new System.Drawing.Point(285, 274);
            this.okButton.Name = "saveButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "确定";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // closeButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(371, 273);
            this.cancelButton.Name = "closeButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "取消";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // errLabel
            // 
            this.countNote.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.countNote.Appearance.ForeColor = System.Drawing.Color.Red;
            this.countNote.Appearance.Options.UseFont = true;
            this.countNote.Appearance.Options.UseForeColor = true;
            this.countNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.countNote.Location = new System.Drawing.Point(39, 277);
            this.countNote.Name = "errLabel";
            this.countNote.Size = new System.Drawing.Size(197, 19);
            this.countNote.TabIndex = 24;
            this.countNote.Text = "还可输入：20";
            // 
            // ShopEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 306);
            this.Controls.Add(this.countNote);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.basePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PurchExpEditForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑淘宝采购";
            ((System.ComponentModel.ISupportInitialize)(this.userText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.basePanel)).EndInit();
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit userText;
        private DevExpress.XtraEditors.TextEdit shopText;
        private DevExpress.XtraEditors.LabelControl shopLabel;
        private DevExpress.XtraEditors.GroupControl basePanel;
        private RenrafenLabel SssLabel1;
        private DevExpress.XtraEditors.LabelControl noteLabel;
        private RenrafenLabel SssLabel2;
        private DevExpress.XtraEditors.SimpleButton getCookieFromIEButton;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton pasteFromClipboardButton;
        private System.Windows.Forms.TextBox remarkMentText;
        private RenrafenLabel SssLabel3;
        private DevExpress.XtraEditors.LabelControl countNote; 

    }
}
