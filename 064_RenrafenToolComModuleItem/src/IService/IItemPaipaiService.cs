using Renrafen.CommonUtil;
using Renrafen.Data.DataUtility;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// Paipai item service. It uses the same test-item flow as the Alibaba service, without sell
    /// counts or extra data.
    /// </summary>
    interface IItemPaipaiService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 获取拍拍宝贝
        /// </summary>
        /// <param name="itemId">拍拍宝贝ID</param>
        /// <returns>拍拍宝贝信息</returns>
        ItemPaipaiViewEntity GetItemDetail(int itemId);
              
        /// <summary>
        /// 创建试验宝贝
        /// </summary>
        /// <param name="taobaoItemViewEntity">试验宝贝信息</param>
        /// <returns>试验宝贝ID</returns>
        int CreateTestItem(ItemPaipaiViewEntity taobaoItemViewEntity);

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
        /// <param name="itemPaipaiViewEntity"></param>
        /// <param name="itemId"></param>
        void UpdateItem(ItemPaipaiViewEntity itemPaipaiViewEntity, int itemId);
    }
}
