/*
 * Holds the item rows of a batch edit together with the Sys_sysSort category chosen for preview,
 * as plain settable properties.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class SysSortTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 数据源
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 预览类目信息
        /// </summary>
        public Sys_sysSort SysSysSort { get; set; }
    }
}
