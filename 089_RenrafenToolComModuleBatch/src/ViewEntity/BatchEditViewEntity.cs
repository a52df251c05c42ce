/*
 * Carries one batch edit request: which kind of edit to apply and the value to apply.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class BatchEditViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 批量修改类型
        /// </summary>
        public BatchEditTypeEnum BatchEditType { get; set; }
        /// <summary>
        /// 修改的值
        /// </summary>
        public string EditValue { get; set; }
    }
}
