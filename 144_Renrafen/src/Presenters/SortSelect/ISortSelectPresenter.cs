using Renrafen.ToolBox.Common;

namespace Presenters.SortSelect
{
    /// <summary>
    /// The contract of SortSelectionPresenter, as its callers use it.
    /// </summary>
    internal interface ISortSelectPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        int SelectPrdSort(int aUid);
        int SelectPrdSortByParentIdList(int aUid, System.Collections.Generic.IList<int> parentIdList);
    }
}
