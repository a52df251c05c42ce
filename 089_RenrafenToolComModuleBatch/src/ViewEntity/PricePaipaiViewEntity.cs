/*
 * Carries a price batch edit from the dialog onward: the selected items, whether a fixed new price
 * or a formula applies, the price or operand kept as text, the arithmetic operation and the
 * rounding precision. The nested enums give each choice an integer code.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 拍拍商品价格批量修改view实体
    /// </summary>
    public class PricePaipaiViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 选中的商品集合
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 修改方式
        /// </summary>
        public ChangeTypeEnum ChangeType { get; set; }

        /// <summary>
        /// 新价格
        /// </summary>
        public string NewPrice { get; set; }

        /// <summary>
        /// 批量改价格公式--操作类型
        /// </summary>
        public OperationTypeEnum OperationType { get; set; }

        /// <summary>
        /// 批量改价格公式--四舍五入到位
        /// </summary>
        public RoundTypeEnum RoundType { get; set; }

        /// <summary>
        /// 批量改价格公式--操作数
        /// </summary>
        public string OperationNum { get; set; }

        /// <summary>
        /// 0:无操作;1:批量改价；2:批量改价格公式
        /// </summary>
        public enum ChangeTypeEnum
        {
            /// <summary>
            /// An unset ChangeType is None (0), so a new entity selects neither mode until one is
            /// assigned.
            /// </summary>
            None = 0,
            NewPrice = 1,
            Formula = 2
        }

        /// <summary>
        /// 批量改价格公式--操作类型：0:无操作;1:加；2:减；3:乘；4:除
        /// </summary>
        public enum OperationTypeEnum
        {
            None = 0,
            Plus = 1,
            Minus = 2,
            Multiple = 3,
            Division = 4
        }

        /// <summary>
        /// 批量改价格公式--四舍五入到位：0:元;1:角；2:分
        /// </summary>
        public enum RoundTypeEnum
        {
            /// <summary>
            /// None and Yuan both equal 0, so an unset RoundType compares equal to Yuan; Jiao is 1
            /// and Fen is 2.
            /// </summary>
            None = 0,
            Yuan = 0,
            Jiao = 1,
            Fen = 2
        }
    }
}
