using System.Collections.Generic;
using Renrafen.Tool.ShopCopy.DbEntity;

namespace Renrafen.Tool.ShopCopy.IDao
{
    /// <summary>
    /// 来源店铺商品列表（sp_itemList）的数据接口
    /// </summary>
    public interface ISpItemListDao
    {
        /// <summary>
        /// 获取列表
        /// </summary>
        IList<Sp_itemList> GetList();

        /// <summary>
        /// 批量保存记录
        /// </summary>
        IList<Sp_itemList> SaveList(IList<Sp_itemList> list);

        /// <summary>
        /// 删除指定的商品集合
        /// </summary>
        void DeleteSpItemList(IList<int> itemIds);
    }
}
