#region NameSpaces

using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// Service over the local Sp_item table; items from Alibaba and from other sources are deleted
    /// and uploaded through separate members, so callers must pick the matching one.
    /// </summary>
    public interface ISpItemService : ICommonServiceBase
    {
        #region 方法

        /// <summary>
        ///     获得数据集合
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetList();

        /// <summary>
        ///     清空数据
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 获取相应商城的数据集
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Sp_item> GetListBySysId(int sysId);

        /// <summary>
        /// 删除表【Sp_item】中一条商品的记录
        /// </summary>
        /// <param name="itemId">商品的Id</param>
        void DeleteItem(int itemId);

        /// <summary>
        /// 删除表【Sp_item】中多条个商品的记录
        /// </summary>
        /// <param name="itemIds">商品集合</param>
        void DeleteItemList(IList<int> itemIds);

        /// <summary>
        /// 从表【Sp_item】中删除多个阿里的商品记录
        /// </summary>
        /// <param name="itemIds"></param>
        void DeleteAliItems(IList<int> itemIds);

        /// <summary>
        /// 从表【Sp_item】中删除多个阿里以外的商品记录
        /// </summary>
        /// <param name="itemIds"></param>
        void DeleteElseItems(IList<int> itemIds);

        /// <summary>
        /// 更新表【Sp_item】中的商品记录
        /// </summary>
        /// <param name="itemIds"></param>
        void UpdateElseItems(IList<int> itemIds);

        /// <summary>
        /// 获得已转换过的商品对象
        /// </summary>
        /// <returns></returns>
        IList<Sp_transferRecord> GettransferedList();

        /// <summary>
        /// 根据OnlineKey删除本地数据库商品数据
        /// </summary>
        /// <param name="onlineKey"></param>
        void DeleteByOnlineKey(string onlineKey);
        /// <summary>
        /// 根据商品Id获得商品对象
        /// </summary>
        /// <param name="sourceItemId"></param>
        /// <returns></returns>
        Sp_item GetSpItemById(int sourceItemId);

        /// <summary>
        /// 将表Sp_item中Del值更新为0
        /// </summary>
        void UpdateAllSpItemDel0();

        /// <summary>
        /// 获取本地数据库没有还原上次标记删除商品的集合
        /// </summary>
        /// <returns>待还原的商品集合</returns>
        IList<Sp_item> GetSpItemListNotDel();

        /// <summary>
        /// 获取【表Sp_item】中还未处理的个数
        /// </summary>
        /// <returns></returns>
        int GetChengRenItemCount();

        /// <summary>
        /// 将表Sp_transferRecord中TargetItemID值匹配表Sp_item中的SourceItemId的删除
        /// </summary>
        void DeleteItemByTargetItemId();

        /// <summary>
        /// 删除剩余的阿里商品条目集合
        /// </summary>
        void DeleteSpAlibabaItem();

        /// <summary>
        /// 获取SP_itemz中物品条目
        /// </summary>
        /// <returns></returns>
        int GetSpItemCount();
        /// <summary>
        /// 将表【Sp_item】中targetItemIds中的指定条目自动Filter具有相同targetItemId的条目的TransferStatus 改为-1
        /// </summary>
        /// <param name="targetItemIds"></param>
        void AutomaticFilterDeleteItemList(IList<int> targetItemIds);

        /// <summary>
        /// 获得本地数据库中所有商品的ItemContent列表
        /// </summary>
        /// <returns></returns>
        IList<Sp_itemContent> GetSpItemContentList();
        #endregion
    }
}
