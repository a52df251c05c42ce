/*
 * Declares shop sort selection: it takes a shop id and default ids and returns a list of int ids,
 * plus two parameterless or shop-id handlers.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISelectShopSortsPresenter : IPresenterBase
    {
        IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds);
        void OnOpenCannotFindSort();
        void OnRefreshSort(int shopId);
    }
}
