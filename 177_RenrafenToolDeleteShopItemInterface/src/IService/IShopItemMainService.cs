using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.DeleteShopItem.IService
{
    /// <summary>
    /// 店铺商品主页面业务接口
    /// </summary>
    public interface IShopItemMainService : IServiceBase
    {
        /// <summary>
        /// 刷新店铺的店铺分类
        /// </summary>
        void RefreshShopShopSort(int shopId);

        /// <summary>
        /// 根据编号获取系统店铺
        /// </summary>
        Sys_shop GetShopById(int shopId);

        /// <summary>
        /// 根据店铺、状态、商品编码、商品名称获取本地商品
        /// </summary>
        IList<Shop_item> GetShopItemInfoListByShopId(int shopId, int state, string itemCode, string itemName);

        /// <summary>
        /// 清除以前的数据
        /// </summary>
        void ClearHistoryData();

        /// <summary>
        /// 获取最后一条操作步骤
        /// </summary>
        OperationData GetLastStep();

        /// <summary>
        /// 清除操作步骤
        /// </summary>
        void ClearAllStep();

        /// <summary>
        /// 保存操作步骤
        /// </summary>
        void AddStep(OperationData data);

        /// <summary>
        /// 更新操作步骤
        /// </summary>
        void UpdateOperation(StepEnum stepEnum);
    }
}
