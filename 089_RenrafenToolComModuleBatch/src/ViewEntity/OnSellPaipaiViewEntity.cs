using System;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// Holds the user's on-sale settings for a batch of items. Hour, Minute and IntervalNum stay as
    /// strings.
    /// </summary>
    public class OnSellPaipaiViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public OnSellTypeEnum OnSellType { get; set; }

        public string OnSell { get; set; }

        public ChangeTypeEnum ChangeType { get; set; }

        public DateTime Date { get; set; }

        public bool EditHourAndMinute { get; set; }

        public string Hour { get; set; }

        public string Minute { get; set; }

        public bool Interval { get; set; }

        public string IntervalNum { get; set; }

        public IntervalTypeEnum IntervalType { get; set; }

        #region Enum
        /// <summary>
        /// None = 0 is the value of an unset property. The other members follow as 1, 2 and 3.
        /// </summary>
        public enum OnSellTypeEnum
        {
            None = 0,
            ForSale ,
            InStore,
            SaleOnTime
        }

        /// <summary>
        /// None = 0 means no date change was chosen. NewDate is 1 and Formula is 2.
        /// </summary>
        public enum ChangeTypeEnum
        {
            None = 0,
            NewDate,
            Formula
        }

        /// <summary>
        /// None = 0 means no interval unit was chosen. Day is 1, Hour is 2 and Minute is 3.
        /// </summary>
        public enum IntervalTypeEnum
        {
            None = 0,
            Day,
            Hour,
            Minute
        }
        #endregion
    }
}
