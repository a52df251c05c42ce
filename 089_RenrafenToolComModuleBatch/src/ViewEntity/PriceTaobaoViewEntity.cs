/*
 * Carries the user's choices for a batch Taobao price change: the selected items, whether to set a
 * fixed new price or apply a formula, and for the formula its operator, operand and rounding. The
 * price and the operand are kept as text. The three enum fields start at None.
 */
using System.Collections;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 淘宝商品价格批量修改view实体
    /// </summary>
    public class PriceTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// The items chosen for the change; null until it is set.
        /// </summary>
        IList<BatchItemViewEntity> sourceViewEntityList;

        /// <summary>
        /// 选中的商品集合
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList
        {
            get { return sourceViewEntityList; }
            set { sourceViewEntityList = value; }
        }

        /// <summary>
        /// Starts at None, so a new entity selects neither a fixed price nor a formula.
        /// </summary>
        ChangeTypeEnum changeType = ChangeTypeEnum.None;
        /// <summary>
        /// 0:无操作;1:批量改价；2:批量改价格公式
        /// </summary>
        public ChangeTypeEnum ChangeType
        {
            get { return changeType; }
            set { changeType = value; }
        }

        /// <summary>
        /// Read when ChangeType is NewPrice. It holds the price as text.
        /// </summary>
        string newPrice;
        /// <summary>
        /// 批量改价--新价格
        /// </summary>
        public string NewPrice
        {
            get { return newPrice; }
            set { newPrice = value; }
        }

        /// <summary>
        /// Starts at None until an operator is chosen.
        /// </summary>
        OperationTypeEnum operationType = OperationTypeEnum.None;
        /// <summary>
        /// 批量改价格公式--操作类型：0:无操作;1:加；2:减；3:乘；4:除
        /// </summary>
        public OperationTypeEnum OperationType
        {
            get { return operationType; }
            set { operationType = value; }
        }

        RoundTypeEnum roundType = RoundTypeEnum.None;
        /// <summary>
        /// 批量改价格公式--四舍五入到位：0:无操作;0:元;1:角；2:分
        /// </summary>
        public RoundTypeEnum RoundType
        {
            get { return roundType; }
            set { roundType = value; }
        }

        /// <summary>
        /// The operand for OperationType, held as text.
        /// </summary>
        string operationNum;
        /// <summary>
        /// 批量改价格公式--操作数量
        /// </summary>
        public string OperationNum
        {
            get { return operationNum; }
            set { operationNum = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        bool updateSellPropertyPrice;
        /// <summary>
        /// 如果开启nid而且用旧接口时，是否修改销售属性的价格
        /// </summary>
        public bool UpdateSellPropertyPrice
        {
            get { return updateSellPropertyPrice; }
            set { updateSellPropertyPrice = value; }
        }

        /// <summary>
        /// 0:无操作;1:批量改价；2:批量改价格公式
        /// </summary>
        public enum ChangeTypeEnum
        {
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
        /// 批量改价格公式--四舍五入到位：0:无操作;0:元;1:角；2:分
        /// </summary>
        public enum RoundTypeEnum
        {
            /// <summary>
            /// None and Yuan both have the value 0, so once this field is set a rounding of None
            /// cannot be told apart from Yuan.
            /// </summary>
            None = 0,
            Yuan = 0,
            Jiao = 1,
            Fen = 2
        }
    }
}
