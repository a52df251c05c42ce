using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 淘宝宝贝Service接口
    /// </summary>
    interface IItemTaobaoService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 获取淘宝宝贝
        /// </summary>
        /// <param name="itemId">淘宝宝贝ID</param>
        /// <returns>淘宝宝贝信息</returns>
        ItemTaobaoViewEntity GetItemDetail(int itemId);

        /// <summary>
        /// 创建试验宝贝
        /// </summary>
        /// <param name="viewEntity">试验宝贝信息</param>
        /// <returns>试验宝贝ID</returns>
        int CreateTestItem(ItemTaobaoViewEntity viewEntity);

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
        /// <param name="viewEntity">宝贝信息</param>
        /// <param name="itemId">宝贝ID</param>
        void UpdateItem(ItemTaobaoViewEntity viewEntity, int itemId);

        /// <summary>
        /// 获取宝贝
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns>宝贝信息</returns>
        Sp_item GetSpItem(int itemId);

        /// <summary>
        /// 获取系统类目
        /// </summary>
        /// <param name="sortId">系统类目ID</param>
        /// <returns>系统类目</returns>
        Sys_sysSort GetSpSort(int sortId);
    }
}
