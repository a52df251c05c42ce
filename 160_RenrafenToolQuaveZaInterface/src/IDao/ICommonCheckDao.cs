/*
 * Data access for the item completeness check: every lookup is keyed by an item id and reads
 * pictures, sale properties, item content or the transfer record, with updates for the transfer
 * record and the item.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IDao
{
    /// <summary>
    /// 商品完整性检查的数据访问接口
    /// </summary>
    public interface ICommonCheckDao : IDaoBase
    {
        IList<Sp_pictures> GetSppicturesList(int itemId);

        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        Sp_transferRecord GetSptransferRecord(int itemId);

        void UpdateSptransferRecord(Sp_transferRecord trans);

        void UpdateSpitem(Sp_item item);

        Sp_itemContent GetSpitemContent(int itemId);
    }
}
