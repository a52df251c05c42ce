/*
 * Declares the data operations behind single-item editing. It reads and saves an item together
 * with its pictures, sell properties, content, category and transfer record, all keyed by the
 * item's int id. Pictures are replaced as a whole set, while sell properties are changed one row
 * at a time.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IService
{
    /// <summary>
    /// 有赞商品编辑的服务接口
    /// </summary>
    public interface IItemQuaveZaService : IServiceBase
    {
        IList<Sp_item> GetSpItemList();

        Sp_item GetSpItem(int itemId);

        IList<Sp_pictures> GetSppicturesList(int itemId);

        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        void UpdateSpItem(Sp_item spitem);

        /// <summary>
        /// 用这组图片替换商品的全部图片
        /// </summary>
        void UpdateSppictures(IList<Sp_pictures> spPictures, int itemId);

        void UpdateSpsellProperty(Sp_sellProperty spsellProperty);

        void DeleteSpsellProperty(Sp_sellProperty spsellProperty);

        /// <summary>
        /// Removes every sell property of the item in one call, unlike DeleteSpsellProperty, which
        /// takes a single row.
        /// </summary>
        void DeleteSpSellProInfoToItemId(int itemId);

        void InsertSpsellProperty(Sp_sellProperty spsellProperty);

        Sp_transferRecord GetSptransferRecord(int itemId);

        IList<Sp_transferRecord> GetSptransferRecordList();

        void UpdateSptransferRecord(Sp_transferRecord trans);

        /// <summary>
        /// 清除转换记录对应的商品及其关联信息
        /// </summary>
        void ClearTransInfo();

        Sp_sysSort getSysSort(int itemId);

        void UpdateSysSort(Sp_sysSort sysSort);

        Sp_itemContent GetSpitemContent(int itemId);

        void UpdateSpitemContent(Sp_itemContent itemContent);
    }
}
