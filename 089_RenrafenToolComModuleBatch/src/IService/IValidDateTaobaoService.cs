using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 淘宝：修改商品的有效期服务
    /// </summary>
    internal interface IValidDateTaobaoService : ICommonServiceBase
    {
        /// <summary>
        ///  获取源商品的视图实体列表
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 保存更改
        /// </summary>
        /// <param name="viewEntity"></param>
        void SaveChange(ValidDateTaobaoViewEntity viewEntity);
    }
}
