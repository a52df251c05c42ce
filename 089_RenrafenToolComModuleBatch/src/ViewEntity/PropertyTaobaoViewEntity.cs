/*
 * Holds the same shape as the Paipai property entities: target item ids plus property entries with
 * parallel name and value lists.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class PropertyTaobaoViewEntity : ViewEntityBase
    {
        public IList<int> ItemIdList { get; set; }
        public IList<PropertyValueTaobaoViewEntity> PropertyValueList { get; set; }
    }

    public class PropertyValueTaobaoViewEntity
    {
        public int PropertyId { get; set; }
        public string PropertyKey { get; set; }
        public int SysId { get; set; }
        /// <summary>
        /// Names and values are separate lists with no enforced matching length.
        /// </summary>
        public IList<string> PropertyNames { get; set; }
        public IList<string> PropertyValues { get; set; }
    }
}
