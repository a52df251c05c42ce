using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IService
{
    /// <summary>
    /// 商品是否满足有赞上传要求的完整性检查
    /// </summary>
    public interface ICommonCheckService : IServiceBase
    {
        /// <summary>
        /// 检查商品，把缺项写入商品（SellPoint）和转换记录（Integrity）
        /// </summary>
        void CheckIntegrity(IList<Sp_item> spItemList);

        /// <summary>
        /// 检查列表中的商品，结果写回列表行（Integrity、Modifyinfo）
        /// </summary>
        void CheckIntegrity(IList<QuaveZaTransDetailItemViewEntity> viewEntityList);
    }
}
