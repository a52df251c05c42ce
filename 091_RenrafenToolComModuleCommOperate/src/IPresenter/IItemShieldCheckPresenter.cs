/*
 * Declares a presenter that starts a check over an item id list. For each item id, it reads and
 * writes back pictures, properties and content, and returns the item's sort id as a string.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 宝贝屏蔽检查Presenter接口
    /// </summary>
    public interface IItemShieldCheckPresenter : ICommonPresenterBase
    {
        void StartItemShieldCheck(IList<int> itemIdLst);

        IList<Sp_pictures> GetSpPicturesByItemId(int itemId);

        void UpdateSpPicBySpPictureLst(IList<Sp_pictures> spPicLst);

        IList<Sp_property> GetSpPropertyLstById(int itemId);

        void UpdateSpProBySpProperLst(IList<Sp_property> spPropertyLst);

        Sp_itemContent GetSpItemContentById(int itemId);

        void UpdateSpItemContent(Sp_itemContent spItemCont);

        string GetItemSortIdByItemId(int itemId);
    }
}
