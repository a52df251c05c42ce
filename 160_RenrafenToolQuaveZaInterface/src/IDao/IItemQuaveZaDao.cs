/*
 * Data access for single-item editing: reads and writes items, their pictures, sale properties,
 * content, system category and transfer records, mostly keyed by item id.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IDao
{
    /// <summary>
    /// 有赞商品编辑的数据访问接口
    /// </summary>
    public interface IItemQuaveZaDao : IDaoBase
    {
        IList<Sp_item> GetSpItemList();

        Sp_item GetSpItem(int itemId);

        IList<Sp_pictures> GetSppicturesList(int itemId);

        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        void UpdateSpItem(Sp_item spitem);

        /// <summary>
        /// Pictures are written as a list for one item id. Sale properties differ: they have
        /// per-row update, delete and insert, plus a delete by item id.
        /// </summary>
        void UpdateSpPictures(IList<Sp_pictures> spPicturesList, int itemId);

        void UpdateSpsellProperty(Sp_sellProperty spsellProperty);

        void DeleteSpsellProperty(Sp_sellProperty spsellProperty);

        void DeleteSpSellProInfoToItemId(int itemId);

        void InsertSpsellProperty(Sp_sellProperty spsellProperty);

        Sp_transferRecord GetSptransferRecord(int itemId);

        IList<Sp_transferRecord> GetSptransferRecordList();

        void UpdateSptransferRecord(Sp_transferRecord trans);

        /// <summary>
        /// Takes no argument, so its scope is not tied to any one item id.
        /// </summary>
        void ClearTransInfo();

        Sp_sysSort getSysSort(int itemId);

        void UpdateSysSort(Sp_sysSort sysSort);

        Sp_itemContent GetSpitemContent(int itemId);

        void UpdateSpitemContent(Sp_itemContent itemContent);
    }
}
