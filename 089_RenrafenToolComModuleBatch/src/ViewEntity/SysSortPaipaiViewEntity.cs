/*
 * Holds the grid rows a batch edit starts from, together with the chosen Sys_sysSort record.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class SysSortPaipaiViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public Sys_sysSort SysSysSort { get; set; }
    }
}
