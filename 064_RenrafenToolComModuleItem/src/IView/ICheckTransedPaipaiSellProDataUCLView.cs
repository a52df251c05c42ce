/*
 * View contract holding old and new lists of custom property values for both colour and size,
 * giving four lists in all.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IView
{
    public interface ICheckTransedPaipaiSellProDataUCLView
    {
        /// <summary>
        /// Each list is read and written by callers; the names start in lower case and are used as
        /// they stand.
        /// </summary>
        IList<Sp_customPropertyValue> oldColorEntityList { get; set; }
        IList<Sp_customPropertyValue> newColorEntityList { get; set; }
        IList<Sp_customPropertyValue> oldSizeEntityList { get; set; }
        IList<Sp_customPropertyValue> newSizeEntityList { get; set; }

    }
}
