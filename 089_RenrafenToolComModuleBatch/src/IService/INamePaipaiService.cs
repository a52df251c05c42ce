using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 拍拍标题批量
    /// </summary>
    internal  interface INamePaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 准备用于批量修改的 源数据
        /// 过滤掉了 标题 为空的项
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 验证用户修改的表达式是否合法
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        string CheckUserOpt(NameViewEntity viewEntity);

        /// <summary>
        /// 接口 根据用户的选项 得到用于预览页面显示的 目标数据
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        void GetPreviewResult(
            NameViewEntity viewEntity,
            out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo);

        /// <summary>
        /// 接口 
        /// 根据用户的选项, 保存 修改以后的数据
        /// 并且传回 标题超长的数据集
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="failedBatchItemViewEntityList"></param>
        void SaveChange(NameViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList);
    }
}
