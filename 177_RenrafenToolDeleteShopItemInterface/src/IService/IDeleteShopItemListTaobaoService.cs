using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.DeleteShopItem.IService
{
    /// <summary>
    /// 从淘宝店铺中删除商品的接口（基于淘宝API）
    /// </summary>
    public interface IDeleteShopItemListTaobaoService : IServiceBase
    {
        /// <summary>
        /// 删除进度变更
        /// </summary>
        event DeleteShopItemProgressChangedEventHandler DeleteShopItemProgressChanged;

        /// <summary>
        /// 删除完成
        /// </summary>
        event DeleteShopItemCompletedEventHandler DeleteShopItemCompleted;

        /// <summary>
        /// 是否正在删除
        /// </summary>
        bool InExc { get; }

        /// <summary>
        /// 开始从指定店铺删除商品（线上商品编号列表）
        /// </summary>
        void StartDelete(IList<string> onlinekeylst, int shopId, Sys_shop sysShop);

        /// <summary>
        /// 终止当前正在进行的操作
        /// </summary>
        void Stop();
    }
}
