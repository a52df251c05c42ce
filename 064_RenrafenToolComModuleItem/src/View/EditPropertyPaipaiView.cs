/*
 * Hosts a Paipai category-and-property editor in a dialog form. The constructor gets the property
 * presenter and docks its control into the panel, FillView passes a view entity to that presenter,
 * and the OK button puts the presenter's edited entity in Tag before setting DialogResult.OK. A
 * caller that shows this form with ShowDialog reads the result from Tag once it returns OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 编辑类目和属性视图-拍拍
    /// </summary>
    [ComVisible(true)]
    internal partial class EditPropertyPaipaiView : XtraForm
    {
        #region Constructor

        public EditPropertyPaipaiView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this._propertyPresenter = ObjectGetter.GetPresenter<IPropertyPaipaiPresenter>();
            // The presenter owns the editing control; this form only docks it to fill the panel.
            UserControl view = _propertyPresenter.PropertyPaipaiView;
            view.Dock = DockStyle.Fill;
            this.palProperty.Controls.Add(view);
        }

        #endregion

        #region IPropertyPaipaiView Members

        public void FillView(PropertyPaipaiViewEntity propertyPaipaiViewEntity)
        {
            _propertyPresenter.LoadProperty(propertyPaipaiViewEntity);
        }
        #endregion

        private IPropertyPaipaiPresenter _propertyPresenter;

        #region 事件处理函数

        /// <summary>
        /// 确定按钮单击事件.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Tag carries the edited entity back to the caller, which reads it after the dialog
            // returns OK.
            this.Tag = _propertyPresenter.GetPropertyViewEntity();
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
