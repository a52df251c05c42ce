using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// 商品DAL，为Presenter提供服务.
    /// </summary>
    internal interface IItemPaipaiDao : ICommonDaoBase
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
        /// 拍拍自定义类目的属性值
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId);

        /// <summary>
        /// 获取需要上传图片的自定义属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_customProperty GetCustomPropertyForAllowPic(int itemId);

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
        /// <returns>itemID.</returns>
        int CreateTestItem(ItemPaipaiTablesInfo itemPaipaiTablesInfo);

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
        void UpdateItem(ItemPaipaiTablesInfo itemPaipaiTablesInfo, int itemId);

        /// <summary>
        /// 根据商品，名称获取颜色标的Id
        /// </summary>
        /// <param name="itemId">商品编号</param>
        /// <param name="propertyValueName">属性值名称</param>
        /// <returns>属性值编号</returns>
        string GetColorValueId(int itemId, string propertyValueName);

        /// <summary>
        /// 得到尺寸的属性
        /// </summary>
        /// <param name="spItemId">上传时的商品编号</param>
        IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId);

        /// <summary>
        /// 得到颜色的属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetOldProductColor(int itemId);
        /// <summary>
        /// 保存更改销售属性过程
        /// </summary>
        /// <param name="newColorEntityList">新的颜色列表</param>
        /// <param name="newSizeEntityList">新的尺寸列表</param>
        /// <param name="itemId">商品编号</param>
        void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId);

        /// <summary>
        /// 获取一个属性的实体对象
        /// </summary>
        /// <param name="sysId">系统编号</param>
        /// <param name="sortId">类目编号</param>
        /// <param name="name">属性名称</param>
        /// <returns>属性实体对象</returns>
        Sys_sysPropertyValue GetPropertyValueEntity(int sysId, int sortId, string name);
    }
}
