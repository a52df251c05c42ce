/*
 * Property-editing presenter contract whose callbacks receive WinForms ComboBox and DevExpress
 * CheckEdit controls themselves rather than view entities.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IPropertyPaipaiPresenter : IBatchItemPresenter
    {
        void OnViewItemList(string sortName, IList<int> itemIdList);
        void OnHelp();
        void OnSortSelectedChanged(int sortId);
        void OnCmbSelectedChanged(ComboBox comboBox);
        void OnChkHasChildPropertyCheckedChanged(CheckEdit checkBox);
        void OnChkNoChildPropertyCheckedChanged(CheckEdit checkBox);
        void OnClearSelectCheckedChanged(CheckEdit checkBox);
        /// <summary>
        /// Reset is scoped by a sort id, unlike save, which takes no arguments.
        /// </summary>
        void OnResetChange(int sortId);
        void OnSaveChange();
        void OnCloseView();
    }
}
