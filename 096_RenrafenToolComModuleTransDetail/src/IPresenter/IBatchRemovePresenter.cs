/*
 * Declares the presenter contract for batch-editing item descriptions. The view entity list moves
 * through most members: Start receives it, CheckItem, OnReturnProductDesc and
 * GetSp_itemContentDescViewEntity take it back, and Update writes an item's content.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    public interface IBatchRemovePresenter : ICommonPresenterBase, IPresenterBase
    {
        void Start(IList<Sp_itemContentDescViewEntity> spcontentdesc);
        void OnItemSelectedChanged(Sp_itemContentDescViewEntity selectedViewEntity, int selectedIndex);
        void Update(int itemId, string content);
        bool CheckItem(IList<Sp_itemContentDescViewEntity> _viewEntityList);
        /// <summary>
        /// Returns the entities as a dictionary with int keys, built for one item id from the given
        /// list.
        /// </summary>
        Dictionary<int, Sp_itemContentDescViewEntity> OnReturnProductDesc(int itemId, IList<Sp_itemContentDescViewEntity> _viewEntityList);
        Sp_itemContentDescViewEntity GetSp_itemContentDescViewEntity(int itemId, IList<Sp_itemContentDescViewEntity> _viewEntityList);
        /// <summary>
        /// Three separate string-to-string variants for clearing link tags from a description; each
        /// takes and returns the description text.
        /// </summary>
        string ClearATagMethods1(string itemcontentDesc);
        string ClearATagMethods2(string itemcontentDesc);
        string ClearATagMethods3(string itemcontentDesc);
    }
}
