using Renrafen.ToolBox.Common;

namespace Presenters.SortSelect
{
    /// <summary>
    /// The contract of SortSelectionPresenter, as its callers use it: the product category
    /// picker's presenter (Renrafen.ToolBox.IPresenter.ISelectPrdSortPresenter), whose category
    /// queries the picker's view calls.
    /// </summary>
    internal interface ISortSelectPresenter : Renrafen.ToolBox.IPresenter.ISelectPrdSortPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
    }
}
