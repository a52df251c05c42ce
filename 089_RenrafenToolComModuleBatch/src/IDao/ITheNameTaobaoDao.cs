using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 淘宝：自动改名（为他人留名）的数据访问
    /// </summary>
    public interface ITheNameTaobaoDao : ICommonDaoBase
    {
        /// <summary>
        /// 根据itemId获得sp_item
        /// </summary>
        IList<Sp_item> GetItemByItemIdList(List<int> itemIdList);

        /// <summary>
        /// 根据itemId获得商品的类目
        /// </summary>
        IList<Sp_sysSort> GetItemSysSortByItemIdList(List<int> itemIdList);

        /// <summary>
        /// 根据itemId获得商品的基本属性
        /// </summary>
        IList<Sp_property> GetItemBasePropertiesByItemIdList(List<int> itemIdList);

        /// <summary>
        /// 保存商品及阿里巴巴商品
        /// </summary>
        void SaveChange(IList<Sp_item> sp_itemList, IList<Sp_alibabaItem> alibabaItemList);

        /// <summary>
        /// 保存商品
        /// </summary>
        void SaveChange(IList<Sp_item> sp_itemList);
    }
}
