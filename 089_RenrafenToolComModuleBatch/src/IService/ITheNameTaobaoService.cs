using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 淘宝：自动改名（为他人留名）
    /// </summary>
    public interface ITheNameTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 优化名称
        /// </summary>
        IList<BatchItemViewEntity> OptimizationName(List<int> itemIdList);

        /// <summary>
        /// 保存商品
        /// </summary>
        void SaveChange(IList<Sp_item> itemList);

        /// <summary>
        /// 保存商品，阿里巴巴的商品一并保存
        /// </summary>
        void SaveChange(IList<Sp_item> itemList, IList<Sp_alibabaItem> alibabaItemList, int sysId);
    }
}
