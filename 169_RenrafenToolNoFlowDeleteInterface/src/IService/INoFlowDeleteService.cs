using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IService
{
    /// <summary>
    /// 查找无流量商品
    /// </summary>
    public interface INoFlowDeleteService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 添加商品
        /// </summary>
        void AddSpItemList(IList<Sp_itemList> itemList);

        /// <summary>
        /// 获取商品
        /// </summary>
        IList<Sp_itemList> GetSpItemList();

        /// <summary>
        /// 删除全部商品
        /// </summary>
        void DeleteSpItemList();

        /// <summary>
        /// 删除商品（itemIds：逗号分隔的 onlinekey）
        /// </summary>
        void DeleteSpItenListByIds(string itemIds);

        /// <summary>
        /// 修改商品的处理状态（itemIds：逗号分隔的 onlinekey）
        /// </summary>
        void UpdateStateSpItemList(string itemIds, int state);

        /// <summary>
        /// 修改下载的商品
        /// </summary>
        void UpdateSpItem(Sp_item item);

        /// <summary>
        /// 清除当前用户下载的商品和相关数据
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 获取保存的店铺
        /// </summary>
        Sp_downloadShop GetDownloadShop();

        /// <summary>
        /// 保存店铺
        /// </summary>
        void SaveDownloadShop(Sp_downloadShop downShop);

        /// <summary>
        /// 删除店铺
        /// </summary>
        void DeleteDownloadShop();
    }
}
