using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 淘宝：修改商品的宝贝尺寸和重量服务
    /// </summary>
    internal interface IWeightOrSizeTaobaoService : ICommonServiceBase
    {
        /// <summary>
        ///  获取属性视图实体列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="list"></param>
        /// <param name="itemWeight"></param>
        /// <param name="itemSize"></param>
        void Save(IList<BatchItemViewEntity> list, decimal itemWeight, string itemSize);
    }
}
