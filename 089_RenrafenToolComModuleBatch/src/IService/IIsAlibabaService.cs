using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 阿里巴巴是否支持信用支付, 是否支持支付宝, 是否支持预付定金
    /// 是否阿里图片授权, 是否阿里价格授权 批量
    /// </summary>
    internal  interface IIsAlibabaService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 根据支持与否准备用于批量修改的 源数据
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityListBySupport(IList<int> itemIdList);

        /// <summary>
        /// 接口 根据 支持与否,保存 修改以后的数据
        /// </summary>
        /// <param name="sourceViewEntityList"></param>
        /// <param name="isSupport"></param>
        /// <param name="errorInfo"></param>
        void SaveSupportResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport,
            out string errorInfo);

        /// <summary>
        /// 接口 根据 图片授权 价格授权 准备用于批量修改的 源数据
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityListByAuthOffer(IList<int> itemIdList);


        /// <summary>
        /// 接口 根据 图片授权 价格授权 ,保存 修改以后的数据
        /// </summary>
        /// <param name="sourceViewEntityList"></param>
        /// <param name="isPicAuthOffer"></param>
        /// <param name="isPriceAuthOffer"></param>
        /// <param name="errorInfo"></param>
        void SaveAuthOfferResult(IList<BatchItemViewEntity> sourceViewEntityList,
            bool isPicAuthOffer, bool isPriceAuthOffer, out string errorInfo);

        /// <summary>
        /// 接口 根据起批量 准备用于批量修改的 源数据
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<AlibabaViewEntity> GetAlibabaNumsViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 起批量, 保存 修改以后的数据
        /// </summary>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errinfo"></param>
        void SaveNumsResult(IList<AlibabaViewEntity> targetViewEntityList,
            out string errinfo);

        /// <summary>
        /// 接口 根据价格批量 准备用于批量修改的 源数据
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<AlibabaViewEntity> GetAlibabaPriceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 价格批量, 保存 修改以后的数据
        /// </summary>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        void SavePriceResult(IList<AlibabaViewEntity> targetViewEntityList,
            out string errorInfo);
    }
}
