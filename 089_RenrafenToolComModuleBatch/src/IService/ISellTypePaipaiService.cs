using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口  拍拍销售方式批量
    /// </summary>
    internal interface ISellTypePaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 得到编辑控件用数据集
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 接口 保存
        /// </summary>
        /// <param name="list"></param>
        /// <param name="sellType"></param>
        /// <param name="sellTypeName"> </param>
        /// <param name="priceRise"></param>
        void Save(IList<BatchItemViewEntity> list, string sellType, string sellTypeName, double priceRise);
    }
}
