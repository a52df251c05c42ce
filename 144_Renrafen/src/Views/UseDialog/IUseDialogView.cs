using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Views.UseDialog
{
    /// <summary>
    /// The product category picker that SortSelectionPresenter shows; each call returns the chosen
    /// category id.
    /// </summary>
    internal interface IUseDialogView : IViewBase
    {
        Presenters.SortSelect.ISortSelectPresenter Presenter { get; set; }

        int ShowUseDialog(int sysId);

        /// <summary>
        /// Offers only the categories under the given parent ids.
        /// </summary>
        int ShowUseDialog(int sysId, IList<int> parentIdList);
    }
}
