using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 功能描述：拍拍库存ViewEntity
    /// 创建日期：2013年3月9日
    /// </summary>
    public class NumsPaipaiViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 功能描述： 批量编辑实体 属性
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 功能描述： 库存 属性
        /// </summary>
        public string Nums { get; set; }
    }
}
