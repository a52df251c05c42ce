/*
 * Declares the Taobao item property view that its presenter drives. The view builds property
 * editors from DataTables, adds and removes child WinForms controls, and hands the edited values
 * back in a view entity.
 */
using System.Data;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 淘宝：属性的视图
    /// </summary>
    internal interface IPropertyTaobaoView : IViewBase
    {
        IPropertyTaobaoPresenter PropertyTaobaoPresenter { get; set; }

        void ShowView();

        void IntialView(IList<Property_ListTaobaoViewEntity> viewEntityList);

        void ShowHelpPage(string helpLink);

        void ShowMsg(string msg);

        void ResetChange();

        void CloseView();

        /// <summary>
        /// Takes a sort id, a table of properties and a table of all property values.
        /// </summary>
        void InitProperty(int sortId, DataTable dtProperty, DataTable dtAllPropertyValue);

        /// <summary>
        /// Takes a DevExpress CheckEdit and whether it has been edited.
        /// </summary>
        void ChangeCheckState(CheckEdit checkBox, bool hasEdited);

        void RemoveChildControl(Control control);

        void AttachChildControl(Control control);

        /// <summary>
        /// The entity is passed by ref, so the view may replace it as well as fill it; a separate
        /// string comes back as the return value.
        /// </summary>
        string GetPropertyTaobaoViewEntity(ref PropertyTaobaoViewEntity viewEntity);

        void ChangeRowColorAndGoNext();
    }
}
