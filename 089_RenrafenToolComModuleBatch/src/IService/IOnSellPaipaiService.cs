using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 拍拍上架时间批量
    /// </summary>
    internal  interface IOnSellPaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 根据商品ID 得到用于批量操作的 源数据
        /// 显示 商品框列表名称和上下架时间
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 验证用户操作是否通过, 是否有错, 如果有 返回错误提示
        /// </summary>
        /// <param name="viewEntity"> </param>
        /// <returns></returns>
        string CheckUserOpt(OnSellPaipaiViewEntity viewEntity);

        /// <summary>
        /// 接口 根据用户的选项 得到用于预览页面显示的 目标数据
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"> </param>
        void GetPreviewResult(
            OnSellPaipaiViewEntity viewEntity,
            out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo);

        /// <summary>
        /// 接口 根据用户的选项, 保持 修改以后的数据
        /// 要预防 不能初始化 超长的情况
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="failedBatchItemViewEntityList"> </param>
        void SaveChange(OnSellPaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList);
    }
}
