/*
 * Shows a shop's sort picker; SysSortId holds the chosen sort afterwards.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.IPresenter
{
    public interface ISetQQSortPresenter : ICommonPresenterBase
    {
        void ShowView(int shopId);

        int SysSortId { get; }
    }
}
