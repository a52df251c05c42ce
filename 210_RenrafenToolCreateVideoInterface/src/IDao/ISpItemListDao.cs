/*
 * Data-access contract for source-shop item lists; SaveList returns an IList<Sp_itemList> rather
 * than void, so callers receive a list back.
 */
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IDao
{
    /// <summary>
    /// 来源店铺商品列表数据访问接口
    /// </summary>
    public interface ISpItemListDao : IDaoBase
    {
        IList<Sp_itemList> GetList();

        IList<Sp_itemList> SaveList(IList<Sp_itemList> list);
    }
}
