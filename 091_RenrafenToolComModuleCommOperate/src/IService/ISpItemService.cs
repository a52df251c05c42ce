using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 临时宝贝服务接口
    /// </summary>
    public interface ISpItemService : ICommonServiceBase
    {
        #region 基本

        /// <summary>
        /// Returns every temporary item row as the data layer holds it, with no platform or
        /// deletion filter.
        /// </summary>
        IList<Sp_item> GetList();

        #endregion

        #region 自定义

        /// <summary>
        /// 清除所有操作
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 获取宝贝列表根据平台id
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Sp_item> GetListBySysId(int sysId);

        /// <summary>
        /// 删除指定宝贝
        /// </summary>
        /// <param name="itemId"></param>
        void DeleteItem(int itemId);

        /// <summary>
        /// 删除指定宝贝集合
        /// </summary>
        /// <param name="itemIds"></param>
        void DeleteItemList(IList<int> itemIds);

        /// <summary>
        /// 删除平台为1688或alibaba的宝贝
        /// </summary>
        /// <param name="itemIds"></param>
        void DeleteAliItems(IList<int> itemIds);

        /// <summary>
        /// 删除其它卖场的宝贝
        /// </summary>
        /// <param name="itemIds"></param>
        void DeleteElseItems(IList<int> itemIds);

        /// <summary>
        /// 更新其它卖场的宝贝
        /// </summary>
        /// <param name="itemIds"></param>
        void UpdateElseItems(IList<int> itemIds);

        /// <summary>
        /// 查询转化记录集合
        /// </summary>
        /// <returns></returns>
        IList<Sp_transferRecord> GettransferedList();

        /// <summary>
        /// 根据OnlineKey清除记录
        /// </summary>
        /// <param name="onlineKey"></param>
        void DeleteByOnlineKey(string onlineKey);

        /// <summary>
        /// 根据sourceItemId 查询对应的源宝贝信息
        /// </summary>
        /// <param name="sourceItemId"></param>
        Sp_item GetSpItemById(int sourceItemId);

        /// <summary>
        /// 更新所有的宝贝设置del 为0
        /// </summary>
        void UpdateAllSpItemDel0();

        /// <summary>
        /// 查询文件宝贝没有del的集合
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetSpItemListNotDel();

        /// <summary>
        /// 自动过滤掉目标宝贝ID对应的转换记录
        /// </summary>
        /// <param name="targetItemIds"></param>
        void AutomaticFilterDeleteItemList(IList<int> targetItemIds);

        /// <summary>
        /// Returns a count from the data layer; the meaning of the counted items is defined there.
        /// </summary>
        int GetChengRenItemCount();

        /// <summary>
        /// 删除所有TargetItemId对应的记录
        /// </summary>
        void DeleteItemByTargetItemId();

        /// <summary>
        /// Removes temporary items through the data layer without taking any item ids.
        /// </summary>
        void DeleteSpAlibabaItem();
        /// <summary>
        /// Returns the total number of temporary item rows.
        /// </summary>
        int GetSpItemCount();
        /// <summary>
        /// Returns the stored item content rows, separate from the item rows themselves.
        /// </summary>
        IList<Sp_itemContent> GetSpItemContentList();
        #endregion
    }
}
