using Renrafen.CommonUtil;
using Renrafen.Data.DataUtility;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// Alibaba item service. Changes are tried on a test item before the real item is updated.
    /// </summary>
    interface IItemAlibabaService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 获取阿里巴巴宝贝
        /// </summary>
        /// <param name="itemId">阿里巴巴宝贝ID</param>
        /// <returns>阿里巴巴宝贝信息</returns>
        ItemAlibabaViewEntity GetItemDetail(int itemId);
              
        /// <summary>
        /// 创建试验宝贝
        /// </summary>
        /// <param name="taobaoItemViewEntity">试验宝贝信息</param>
        /// <returns>试验宝贝ID</returns>
        int CreateTestItem(ItemAlibabaViewEntity taobaoItemViewEntity);

        /// <summary>
        /// 删除试验宝贝
        /// </summary>
        /// <param name="testItemId">试验宝贝ID</param>
        void DeleteTestItem(int testItemId);

        /// <summary>
        /// 更新试验宝贝
        /// </summary>
        /// <param name="testItemId">试验宝贝ID</param>
        void UpdateTestItem(int testItemId);

        /// <summary>
        /// 更新宝贝
        /// </summary>
        /// <param name="itemAlibabaViewEntity"></param>
        /// <param name="itemId"></param>
        void UpdateItem(ItemAlibabaViewEntity itemAlibabaViewEntity, int itemId);

        /// <summary>
        /// 获取可以销售的数量
        /// </summary>
        /// <returns></returns>
        int GetCanSellCount(string sellProInfos, int itemId);

        /// <summary>
        /// 更新阿里用到的附加信息
        /// </summary>
        /// <param name="alibabaItem"></param>
        /// <param name="itemId"></param>
        void UpdateAlibabaItem(Sp_alibabaItem alibabaItem, int itemId);
    }
}
