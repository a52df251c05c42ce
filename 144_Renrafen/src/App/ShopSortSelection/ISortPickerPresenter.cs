/*
 * Presenter contract for picking shop sorts: SelectShopSorts takes an int and an id list and
 * returns an id list.
 */
namespace App.ShopSortSelection
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;

    internal interface ISortPickerPresenter : IPresenterBase
    {
        IList<int> SelectShopSorts(int p0, IList<int> p1);
        void OnOpenCannotFindSort();
        void OnRefreshSort(int p0);
    }
}
