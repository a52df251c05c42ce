using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 淘宝卖点批量
    /// </summary>
    internal  interface ISellPointTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 根据商品ID列表 得到用于批量操作的 源数据
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchSellPointViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 验证用户操作类型
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        string CheckUserOpt(SellPointTaoboViewEntiy viewEntity);

        /// <summary>
        /// 接口 根据用户的选项 得到用于预览页面显示的 目标数据
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        void GetPreviewResult(
            SellPointTaoboViewEntiy viewEntity,
            out IList<BatchSellPointViewEntity> targetViewEntityList, out string errorInfo);

        /// <summary>
        /// 接口 保存 用户修改
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="failedBatchItemViewEntityList"></param>
        void SaveChange(SellPointTaoboViewEntiy viewEntity, out IList<BatchSellPointViewEntity> failedBatchItemViewEntityList);
    }
}
