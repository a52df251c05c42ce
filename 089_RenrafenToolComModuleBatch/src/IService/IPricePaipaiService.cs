using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 拍拍商品价格批量
    /// </summary>
    internal  interface IPricePaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 准备用于批量修改的 源数据
        /// 价格 为 0.00 的商品 被过滤掉了
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 验证用户修改的表达式是否合法
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        string CheckUserOpt(PricePaipaiViewEntity viewEntity);

        /// <summary>
        /// 接口 根据用户的选项 得到用于预览页面显示的 目标数据
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        void GetPreviewResult(
            PricePaipaiViewEntity viewEntity,
            out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo);

        /// <summary>
        /// 接口 
        /// 根据用户的选项, 保存 修改以后的数据
        /// 并且传回 价格超过5亿的数据集 和 价格高于运费价格的数据集
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="failedBatchItemViewEntityList"></param>
        void SaveChange(PricePaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList);
    }
}
