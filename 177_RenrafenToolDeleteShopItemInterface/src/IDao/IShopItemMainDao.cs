using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.DeleteShopItem.IDao
{
    /// <summary>
    /// 店铺商品数据访问接口
    /// </summary>
    public interface IShopItemMainDao : IDaoBase
    {
        /// <summary>
        /// 根据编号获取系统店铺
        /// </summary>
        Sys_shop GetSysShopById(int shopId);

        /// <summary>
        /// 根据店铺和线上商品编号获取本地商品
        /// </summary>
        Shop_item GetShopItemByOnlineKey(int shopId, string onlinekey);

        /// <summary>
        /// 根据店铺和线上商品编号删除本地商品
        /// </summary>
        void DeleteShopItemByOnlinekey(int shopId, string onlinekey);

        /// <summary>
        /// 更新本地商品
        /// </summary>
        void UpdateShopItemByItem(Shop_item shopItem);

        /// <summary>
        /// 通过shopId获取本地商品(包含已删除)
        /// </summary>
        IList<Shop_item> GetSpItemListByShopIdContainsDel(int shopId, string[] fieldNames);

        /// <summary>
        /// 通过shopId，商品状态，商品编码，商品名称获取本地商品
        /// </summary>
        IList<Shop_item> GetShopItemLstByShopIdCItemName(int shopId, int state, string itemCode, string itemName);

        /// <summary>
        /// 保存远程获取的商品到本地
        /// </summary>
        void UpdateSpItemList(IList<Shop_item> list, IList<Shop_item> spItemList, int shopId, int sysId);

        /// <summary>
        /// 清除本地商品
        /// </summary>
        void DeleteShopItem();

        /// <summary>
        /// 获取当前用户最后一条操作步骤
        /// </summary>
        OperationData GetLastStep();

        /// <summary>
        /// 清除当前用户的操作步骤
        /// </summary>
        void ClearAllStep();

        /// <summary>
        /// 保存操作步骤
        /// </summary>
        void AddStep(OperationData data);

        /// <summary>
        /// 更新当前用户的操作步骤
        /// </summary>
        void UpdateOperation(StepEnum stepEnum);
    }
}
