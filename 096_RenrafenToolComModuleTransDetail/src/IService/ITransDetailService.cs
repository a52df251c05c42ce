using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    //进度条更新事件
    public delegate void TransDetailProgressChanged(int targetItemId, int transferedCount, string transProgressInfo);

    /// <summary>
    /// Reads transfer records and stores check results for the result screen.
    /// </summary>
    public interface ITransDetailService : ICommonServiceBase
    {
        /// <summary>
        /// 获得所有转入记录
        /// </summary>
        /// <returns></returns>
        IList<Sp_transferRecord> GetSpTransferRecordList();
        /// <summary>
        /// 保存检测结果
        /// </summary>
        /// <param name="targetItemId"></param>
        /// <param name="checkMsg"></param>
        void SaveCheckResult(int targetItemId, string checkMsg);
        /// <summary>
        /// 验证当前数据库中是否有非法的商品
        /// </summary>
        /// <returns></returns>
        bool AllItemsValid();
        /// <summary>
        /// 根据商品ID查找店铺的ID
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        int GetShopIdByItemId(int itemId);
    }
}
