using Resources2;

namespace ShopAuthForms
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
                this.labelNotice = new DevExpress.XtraEditors.LabelControl();
                this.btnCancel1 = new DevExpress.XtraEditors.SimpleButton();
                this.btnSave1 = new DevExpress.XtraEditors.SimpleButton();
                this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
                this.suffixTextbox1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
                this.txtSession = new System.Windows.Forms.TextBox();
                this.LinkLabel2 = new System.Windows.Forms.LinkLabel();
                this.btnOpen11 = new DevExpress.XtraEditors.SimpleButton();
                this.btnOpen12 = new DevExpress.XtraEditors.SimpleButton();
                this.suffixTextbox2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
                this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
                this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
                this.accountEdit = new DevExpress.XtraEditors.TextEdit();
                this.nicknameEdit1 = new DevExpress.XtraEditors.TextEdit();
                this.label1 = new DevExpress.XtraEditors.LabelControl();
                ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
                this.groupControl1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.accountEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.nicknameEdit1.Properties)).BeginInit();
                this.SuspendLayout();
                // 
                // labelNotice
                // 
                this.labelNotice.Appearance.Font = new System.Drawing.Font(StringTable.GetText2(86672), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.labelNotice.Appearance.ForeColor = System.Drawing.Color.Red;
                this.labelNotice.Appearance.Options.UseFont = true;
                this.labelNotice.Appearance.Options.UseForeColor = true;
                this.labelNotice.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
                this.labelNotice.Location = new System.Drawing.Point(35, 267);
                this.labelNotice.Name = StringTable.GetText2(99438);
                this.labelNotice.Size = new System.Drawing.Size(197, 19);
                this.labelNotice.TabIndex = 28;
                this.labelNotice.Text = StringTable.GetText2(100566);
                // 
                // btnCancel1
                // 
                this.btnCancel1.Location = new System.Drawing.Point(359, 265);
                this.btnCancel1.Name = StringTable.GetText2(52540);
                this.btnCancel1.Size = new System.Drawing.Size(75, 23);
                this.btnCancel1.TabIndex = 26;
                this.btnCancel1.Text = StringTable.GetText2(52562);
                this.btnCancel1.Click += new System.EventHandler(this.OnCancelClick);
                // 
                // btnSave1
                // 
                this.btnSave1.Location = new System.Drawing.Point(273, 266);
                this.btnSave1.Name = StringTable.GetText2(95990);
                this.btnSave1.Size = new System.Drawing.Size(75, 23);
                this.btnSave1.TabIndex = 25;
                this.btnSave1.Text = StringTable.GetText2(98418);
                this.btnSave1.Click += new System.EventHandler(this.OnSaveClick);
                // 
                // groupControl1
                // 
                this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                this.groupControl1.Controls.Add(this.suffixTextbox1);
                this.groupControl1.Controls.Add(this.txtSession);
                this.groupControl1.Controls.Add(this.LinkLabel2);
                this.groupControl1.Controls.Add(this.btnOpen11);
                this.groupControl1.Controls.Add(this.btnOpen12);
                this.groupControl1.Controls.Add(this.suffixTextbox2);
                this.groupControl1.Controls.Add(this.labelControl3);
                this.groupControl1.Controls.Add(this.pictureEdit1);
                this.groupControl1.Controls.Add(this.accountEdit);
                this.groupControl1.Controls.Add(this.nicknameEdit1);
                this.groupControl1.Controls.Add(this.label1);
                this.groupControl1.Location = new System.Drawing.Point(-2, 0);
                this.groupControl1.Name = StringTable.GetText2(90562);
                this.groupControl1.Size = new System.Drawing.Size(445, 255);
                this.groupControl1.TabIndex = 27;
                // 
                // suffixTextbox1
                // 
                this.suffixTextbox1.AutoSize = true;
                this.suffixTextbox1.Location = new System.Drawing.Point(37, 78);
                this.suffixTextbox1.Name = StringTable.GetText2(99324);
                this.suffixTextbox1.ShowSuffix = true;
                this.suffixTextbox1.Size = new System.Drawing.Size(50, 14);
                this.suffixTextbox1.SuffixColor = System.Drawing.Color.Red;
                this.suffixTextbox1.SuffixText = StringTable.GetText2(98484);
                this.suffixTextbox1.TabIndex = 84;
                this.suffixTextbox1.Text = StringTable.GetText2(100362);
                // 
                // txtSession
                // 
                this.txtSession.Location = new System.Drawing.Point(92, 75);
                this.txtSession.Multiline = true;
                this.txtSession.Name = StringTable.GetText2(100374);
                this.txtSession.PasswordChar = '*';
                this.txtSession.Size = new System.Drawing.Size(212, 120);
                this.txtSession.TabIndex = 76;
                // 
                // LinkLabel2
                // 
                this.LinkLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
                this.LinkLabel2.Font = new System.Drawing.Font(StringTable.GetText2(86672), 9F, System.Drawing.FontStyle.Underline);
                this.LinkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
                this.LinkLabel2.Location = new System.Drawing.Point(313, 104);
                this.LinkLabel2.Name = StringTable.GetText2(100400);
                this.LinkLabel2.Size = new System.Drawing.Size(114, 16);
                this.LinkLabel2.TabIndex = 79;
                this.LinkLabel2.TabStop = true;
                this.LinkLabel2.Text = StringTable.GetText2(100440);
                this.LinkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSessionHelpLinkClicked);
                // 
                // btnOpen11
                // 
                this.btnOpen11.Appearance.Options.UseTextOptions = true;
                this.btnOpen11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                this.btnOpen11.Location = new System.Drawing.Point(310, 78);
                this.btnOpen11.Name = StringTable.GetText2(100458);
                this.btnOpen11.Size = new System.Drawing.Size(126, 23);
                this.btnOpen11.TabIndex = 78;
                this.btnOpen11.Text = StringTable.GetText2(100490);
                this.btnOpen11.Click += new System.EventHandler(this.OnGetSessionClick);
                // 
                // btnOpen12
                // 
                this.btnOpen12.Appearance.Options.UseTextOptions = true;
                this.btnOpen12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                this.btnOpen12.Location = new System.Drawing.Point(310, 139);
                this.btnOpen12.Name = StringTable.GetText2(52414);
                this.btnOpen12.Size = new System.Drawing.Size(126, 23);
                this.btnOpen12.TabIndex = 80;
                this.btnOpen12.Text = StringTable.GetText2(100516);
                this.btnOpen12.Click += new System.EventHandler(this.OnPasteSessionClick);
                // 
                // suffixTextbox2
                // 
                this.suffixTextbox2.AutoSize = true;
                this.suffixTextbox2.Location = new System.Drawing.Point(0, 11);
                this.suffixTextbox2.Name = StringTable.GetText2(98842);
                this.suffixTextbox2.ShowSuffix = true;
                this.suffixTextbox2.Size = new System.Drawing.Size(86, 14);
                this.suffixTextbox2.SuffixColor = System.Drawing.Color.Red;
                this.suffixTextbox2.SuffixText = StringTable.GetText2(98484);
                this.suffixTextbox2.TabIndex = 1;
                this.suffixTextbox2.Text = StringTable.GetText2(102348);
                // 
                // labelControl3
                // 
                this.labelControl3.Location = new System.Drawing.Point(316, 10);
                this.labelControl3.Name = StringTable.GetText2(94648);
                this.labelControl3.Size = new System.Drawing.Size(96, 14);
                this.labelControl3.TabIndex = 54;
                this.labelControl3.Text = StringTable.GetText2(102366);
                // 
                // pictureEdit1
                // 
                this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.pictureEdit1.Location = new System.Drawing.Point(0, 255);
                this.pictureEdit1.Name = StringTable.GetText2(88314);
                this.pictureEdit1.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomCenter;
                this.pictureEdit1.Properties.ShowMenu = false;
                this.pictureEdit1.Size = new System.Drawing.Size(445, 0);
                this.pictureEdit1.TabIndex = 17;
                // 
                // accountEdit
                // 
                this.accountEdit.Location = new System.Drawing.Point(92, 8);
                this.accountEdit.Name = StringTable.GetText2(98560);
                this.accountEdit.Size = new System.Drawing.Size(215, 21);
                this.accountEdit.TabIndex = 1;
                this.accountEdit.EditValueChanged += new System.EventHandler(this.OnAccountChanged);
                // 
                // nicknameEdit1
                // 
                this.nicknameEdit1.Location = new System.Drawing.Point(92, 35);
                this.nicknameEdit1.Name = StringTable.GetText2(98582);
                this.nicknameEdit1.Size = new System.Drawing.Size(214, 21);
                this.nicknameEdit1.TabIndex = 2;
                // 
                // label1
                // 
                this.label1.Location = new System.Drawing.Point(316, 38);
                this.label1.Name = StringTable.GetText2(52760);
                this.label1.Size = new System.Drawing.Size(86, 14);
                this.label1.TabIndex = 5;
                this.label1.Text = StringTable.GetText2(99228);
                // 
                // ShopEditForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(441, 296);
                this.Controls.Add(this.labelNotice);
                this.Controls.Add(this.btnCancel1);
                this.Controls.Add(this.btnSave1);
                this.Controls.Add(this.groupControl1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = StringTable.GetText2(102386);
                this.Padding = new System.Windows.Forms.Padding(3);
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = StringTable.GetText2(102416);
                ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
                this.groupControl1.ResumeLayout(false);
                this.groupControl1.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.accountEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.nicknameEdit1.Properties)).EndInit();
                this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelNotice;
        private DevExpress.XtraEditors.SimpleButton btnCancel1;
        private DevExpress.XtraEditors.SimpleButton btnSave1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private Renrafen.ToolBox.Controls.RenrafenLabel suffixTextbox1;
        private System.Windows.Forms.TextBox txtSession;
        private System.Windows.Forms.LinkLabel LinkLabel2;
        private DevExpress.XtraEditors.SimpleButton btnOpen11;
        private DevExpress.XtraEditors.SimpleButton btnOpen12;
        private Renrafen.ToolBox.Controls.RenrafenLabel suffixTextbox2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.TextEdit accountEdit;
        private DevExpress.XtraEditors.TextEdit nicknameEdit1;
        private DevExpress.XtraEditors.LabelControl label1;
    }
}
