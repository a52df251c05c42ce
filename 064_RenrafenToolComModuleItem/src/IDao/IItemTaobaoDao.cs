using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// 商品DAL，为Presenter提供服务.
    /// </summary>
    internal interface IItemTaobaoDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取商品主表.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        /// <returns></returns>
        Sp_item GetItem(int itemId);

        /// <summary>
        /// 根据商品获取图片列表
        /// </summary>
        /// <param name="itemId">商品标识</param>
        /// <returns>商品图片列表</returns>
        IList<Sp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 获取商品信息.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        /// <returns></returns>
        string GetContent(int itemId);

        /// <summary>
        /// 获取商品类目标识.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        /// <returns></returns>
        int GetSysSortId(int itemId);

        /// <summary>
        /// 获取全部的商品属性.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        /// <returns></returns>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 获取全部的销售属性.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSpSellPropertyList(int itemId);

        /// <summary>
        /// 获取系统商铺.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        /// <returns></returns>
        Sys_shop GetSysShop(int itemId);

        /// <summary>
        /// 创建预览的商品.
        /// </summary>
        /// <returns></returns>
        int CreateTestItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo);

        /// <summary>
        /// TestItemDeleted.
        /// </summary>
        /// <param name="testItemId"></param>
        void DeleteTestItem(int testItemId);

        /// <summary>
        /// 更新预览商品
        /// </summary>
        /// <param name="testitemId">测试商品编号</param>
        void UpdateTestItem(int testItemId);

        /// <summary>
        /// 更新商品集.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        void UpdateItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo, int itemId);

        /// <summary>
        /// Reads the food-safety record for the item.
        /// </summary>
        Sp_foodSecurity GetFoodSecurity(int itemId);
    }
}
