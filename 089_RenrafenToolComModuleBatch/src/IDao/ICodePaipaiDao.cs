using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 拍拍宝贝编码-批量修改-Dao接口
    /// </summary>
    internal interface ICodePaipaiDao : ICommonDaoBase
    {
        /// <summary>
        /// 取得商品对象列表
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        /// <summary>
        /// 保存修改商品对象列表，只做商品编码修改
        /// </summary>
        /// <param name="sp_itemList"></param>
        void SaveChange(IList<Sp_item> sp_itemList);

        /// <summary>
        /// 获取商品多属性对象列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSpSellProList(int itemId);

        /// <summary>
        /// 获取商品多属性Id对应商品数量
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        int GetSpSellProCount(int itemId);

        /// <summary>
        /// 保存修改商品多属性对象列表，只做商品编码修改
        /// </summary>
        /// <param name="sp_sellPropertyList"></param>
        void SaveSellChange(IList<Sp_sellProperty> sp_sellPropertyList);
    }
}
