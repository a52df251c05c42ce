using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IService
{
    /// <summary>
    /// 无流量商品结果
    /// </summary>
    public interface INoFlowResultService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 获取商品（status 为 0 时全部）
        /// </summary>
        IList<Sp_itemList> GetSpItemList(int status);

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
        /// 删除全部商品
        /// </summary>
        void DeleteSpItemList();

        /// <summary>
        /// 清除当前用户下载的商品和相关数据
        /// </summary>
        void ClearAll();
    }
}
