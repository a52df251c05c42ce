/*
 * Taobao property presenter contract; its callbacks receive WinForms ComboBox or DevExpress
 * CheckEdit controls, not view entities.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IPropertyTaobaoPresenter : IBatchItemPresenter
    {
        void OnViewItemList(string sortName, IList<int> itemIdList);
        void OnHelp();
        void OnSortSelectedChanged(int sortId);
        void OnCmbSelectedChanged(ComboBox comboBox);
        void OnChkHasChildPropertyCheckedChanged(CheckEdit checkBox);
        void OnChkNoChildPropertyCheckedChanged(CheckEdit checkBox);
        void OnClearSelectCheckedChanged(CheckEdit checkBox);
        /// <summary>
        /// Reset takes a sort id, while save takes no arguments.
        /// </summary>
        void OnResetChange(int sortId);
        void OnSaveChange();
        void OnCloseView();
    }
}
