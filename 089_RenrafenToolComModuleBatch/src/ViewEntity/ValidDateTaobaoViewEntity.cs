using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// Input for the validity-period dialog: the items being edited plus the chosen enum value that
    /// is applied to all of them.
    /// </summary>
    public class ValidDateTaobaoViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public string ValidDateValue { get; set; }
    }
}
