using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 所有商品-阿里巴巴-Dao接口
    /// </summary>
    internal interface IIsAlibabaDao : ICommonDaoBase
    {
        /// <summary>
        /// 取得商品对象
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        /// <summary>
        /// 取得阿里宝贝对象
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Sp_alibabaItem> GetSpAlibabaItemList(IList<int> itemIdList);

        /// <summary>
        /// 保存批量修改-支持退货
        /// </summary>
        /// <param name="sourceViewEntityList"></param>
        /// <param name="isSupport"></param>
        /// <returns></returns>
        bool SaveSupportResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport, out string errorInfo);

        /// <summary>
        /// 保存批量修改-有正品保证
        /// </summary>
        /// <param name="sourceViewEntityList"></param>
        /// <param name="isPicAuthOffer"></param>
        /// <param name="isPriceAuthOffer"></param>
        /// <returns></returns>
        bool SaveAuthOfferResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer, out string errorInfo);

        /// <summary>
        /// 阿里商品多属性
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSp_sellPropertyList(IList<int> itemIdList);

        /// <summary>
        /// 保存批量修改商品数量（库存），只修改单属性商品的库存
        /// </summary>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        bool SaveNumsResult(IList<AlibabaViewEntity> targetViewEntityList, out string errorInfo);

        /// <summary>
        /// 保存批量修改单属性商品价格，只修改单属性商品
        /// </summary>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        bool SavePriceResult(IList<AlibabaViewEntity> targetViewEntityList, out string errorInfo);
    }
}
