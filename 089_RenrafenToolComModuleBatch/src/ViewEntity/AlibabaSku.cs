using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// Stock and prices are held as strings, so any arithmetic on them needs parsing first.
    /// </summary>
    public class AlibabaSku
    {
        #region Member

        /// <summary>
        /// 属性组合
        /// </summary>
        public Dictionary<string, string> specAttributes { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public string amountOnSale { get; set; }
        /// <summary>
        /// 批发价
        /// </summary>
        public string price { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        public string retailPrice { get; set; }

        #endregion
    }
}
