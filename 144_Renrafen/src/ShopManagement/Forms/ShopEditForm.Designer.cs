using System;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using ShopConfiguration;
using App.ShopManagement;
using Views.ShopEditAlibaba;

namespace ShopManagement.Forms
{
    partial class ShopEditForm
    {
        #region 方法 : 窗体自动生成
        #region 方法 : InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cardText9 = new DevExpress.XtraEditors.SimpleButton();
            this.cardText10 = new DevExpress.XtraEditors.SimpleButton();
            this.cardText8 = new DevExpress.XtraEditors.GroupControl();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cardText8)).BeginInit();
            this.cardText8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cardText9
            // 
            this.cardText9.Location = new System.Drawing.Point(338, 234);
            this.cardText9.Name = "cardText9";
            this.cardText9.Size = new System.Drawing.Size(75, 23);
            this.cardText9.TabIndex = 19;
            this.cardText9.Text = "&qBmFYVEvPEA";
            this.cardText9.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // cardText10
            // 
            this.cardText10.Location = new System.Drawing.Point(252, 235);
            this.cardText10.Name = "cardText10";
            this.cardText10.Size = new System.Drawing.Size(75, 23);
            this.cardText10.TabIndex = 18;
            this.cardText10.Text = "&qGH9VNyIdvA";
            this.cardText10.Click += new System.EventHandler(this.OnOkClick);
            // 
            // cardText8
            // 
            this.cardText8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cardText8.Controls.Add(this.labelControl1);
            this.cardText8.Controls.Add(this.label2);
            this.cardText8.Controls.Add(this.pictureEdit1);
            this.cardText8.Controls.Add(this.renrafenLabel1);
            this.cardText8.Controls.Add(this.renrafenLabel2);
            this.cardText8.Controls.Add(this.txtShopName);
            this.cardText8.Controls.Add(this.txtName);
            this.cardText8.Controls.Add(this.labelControl3);
            this.cardText8.Location = new System.Drawing.Point(-1, 0);
            this.cardText8.Name = "cardText8";
            this.cardText8.Size = new System.Drawing.Size(442, 233);
            this.cardText8.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(86, 204);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 14);
            this.label2.TabIndex = 41;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 232);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(442, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.Location = new System.Drawing.Point(14, 75);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(136, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "(qKQF4EvxQ3sosZdnIxR)";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "￥￥￥￥￥￥￥￥";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.Location = new System.Drawing.Point(28, 128);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(119, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "(qKQF4EvxQ3sosZdnIxR)";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "特徴子座標";
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(156, 68);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(278, 21);
            this.txtShopName.TabIndex = 3;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(156, 121);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(278, 21);
            this.txtName.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(156, 95);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(256, 14);
            this.labelControl1.TabIndex = 55;
            this.labelControl1.Text = "POM→ショップ連携→情報→ニックネーム";
            this.labelControl1.Click += new System.EventHandler(this.OnHintLabelClick);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(156, 148);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(240, 14);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "於いて下さいは不可の値です。";
            // 
            // ShopEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 262);
            this.Controls.Add(this.cardText9);
            this.Controls.Add(this.cardText10);
            this.Controls.Add(this.cardText8);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KFboahlgX1RJSQdh0OI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "qFHoiqH4qKW3wMHG";
            ((System.ComponentModel.ISupportInitialize)(this.cardText8)).EndInit();
            this.cardText8.ResumeLayout(false);
            this.cardText8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

		#region "　　控件　　"
		private DevExpress.XtraEditors.GroupControl cardText8;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.PictureEdit pictureEdit1;
		private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
		private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
		private DevExpress.XtraEditors.TextEdit txtShopName;
		private DevExpress.XtraEditors.TextEdit txtName;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton cardText9;
		private DevExpress.XtraEditors.SimpleButton cardText10;
		#endregion
    }
}
