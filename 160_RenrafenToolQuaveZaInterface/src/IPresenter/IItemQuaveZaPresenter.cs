/*
 * Presenter contract for the single-item edit window: Start takes the item id list, the current
 * item id and the shop id. Its data methods mirror IItemQuaveZaDao, and the ItemEditComplete event
 * reports the edited item ids.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 商品编辑完成（参数为修改过的商品id，可为null）
    /// </summary>
    public delegate void ItemEditCompleteEventHandle(IList<int> modifyItemIdList);

    /// <summary>
    /// 单个商品的编辑窗口
    /// </summary>
    public interface IItemQuaveZaPresenter : IPresenterBase
    {
        void Start(IList<int> itemIdList, int itemId, int shopId);

        IDescPresenter DescPresenter { get; set; }

        string BodyHtml { get; set; }

        IList<Sp_item> GetSpItemList();

        Sp_item GetSpItem(int itemId);

        IList<Sp_pictures> GetSppicturesList(int itemId);

        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        void UpdateSpItem(Sp_item spitem);

        void UpdateSppictures(IList<Sp_pictures> spPictures, int itemId);

        /// <summary>
        /// For sale properties, only a whole-item delete and a single-row insert are offered here,
        /// so changing them means deleting by item id and inserting the rows again.
        /// </summary>
        void DeleteSpSellProToItemId(int itemId);

        void InsertSpsellProperty(Sp_sellProperty spsellProperty);

        Sp_sysSort getSysSort(int itemId);

        void UpdateSysSort(Sp_sysSort sysSort);

        Sp_itemContent GetSpitemContent(int itemId);

        void UpdateSpitemContent(Sp_itemContent itemContent);

        event ItemEditCompleteEventHandle ItemEditComplete;

        void OnClose();

        void OnEditDesc();
    }
}
