/*
 * Declares a modal picker of shop categories that returns the selected ids, starting from preset
 * ids. The view can redisplay the list after the presenter refreshes the data.
 */
using Renrafen.ToolBox.Common;

namespace Views.SortUseDialog
{
    /// <summary>
    /// The contract of SortPickerForm, as its callers use it.
    /// </summary>
    internal interface ISortUseDialogView : Renrafen.ToolBox.Common.IViewBase
    {
        App.ShopSortSelection.ISortPickerPresenter Presenter { get; set; }
        System.Collections.Generic.IList<int> InitialAndShowViewUseDialog(int pssh, System.Collections.Generic.IList<Shopping.ShopSortPanel> data, System.Collections.Generic.IList<int> presetSelectpIds);
        void DisplayRefreshedSort(System.Collections.Generic.IList<Shopping.ShopSortPanel> data);
    }
}
