/*
 * Hosts the user control that belongs to an IPropertyTaobaoPresenter inside a dialog. The
 * presenter is fetched and its view is docked in the panel during construction, so FillView can
 * pass data straight to it. On OK, the presenter's entity is handed back through Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Runtime.InteropServices;

namespace Renrafen.Tool.ComModule.Item.View
{
    [ComVisible(true)]
    internal class EditPropertyTaobaoView : XtraForm
    {
        private IPropertyTaobaoPresenter _propertyPresenter;

        private IContainer components;
        private SimpleButton btnOK;
        private PanelControl palProperty;

        public EditPropertyTaobaoView()
        {
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;

            // Must precede the next line, which reads the presenter's view; the view is then owned
            // by palProperty.
            this._propertyPresenter = ObjectGetter.GetPresenter<IPropertyTaobaoPresenter>();

            UserControl propertyView = this._propertyPresenter.PropertyTaobaoView;
            propertyView.Dock = DockStyle.Fill;
            //加入到这个界面中
            this.palProperty.Controls.Add(propertyView);

        }

        public void FillView(PropertyTaobaoViewEntity propertyTaobaoViewEntity)
        {
            this._propertyPresenter.LoadProperty(propertyTaobaoViewEntity); 
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            //传出去
            this.Tag = this._propertyPresenter.GetPropertyViewEntity();
            this.DialogResult = DialogResult.OK;
          
        }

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
            this.btnOK = new SimpleButton();
            this.palProperty = new PanelControl();
            ((ISupportInitialize)(this.palProperty)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new Point(566, 440);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // palProperty
            // 
            this.palProperty.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.palProperty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palProperty.Location = new Point(1, 7);
            this.palProperty.Name = "palProperty";
            this.palProperty.Size = new Size(649, 420);
            this.palProperty.TabIndex = 2;
            // 
            // EditPropertyTaobaoView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(653, 475);
            this.Controls.Add(this.palProperty);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.Name = "EditPropertyTaobaoView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置商品类目和属性";
            ((ISupportInitialize)(this.palProperty)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
