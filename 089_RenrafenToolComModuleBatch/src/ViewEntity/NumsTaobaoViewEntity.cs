/*
 * Pairs the list of source grid rows with a single Nums value, which is stored as text, not as a
 * number.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class NumsTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 数据源列表
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public string Nums { get; set; }
    }
}
