using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 类名称：Property_ListPaipaiViewEntity
    /// 描述： 拍拍批量修改类目的视图实体
    /// </summary>
    public class Property_ListPaipaiViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 类型名称
        /// </summary>
        public string SortName { get; set; }
        /// <summary>
        /// 类型Id
        /// </summary>
        public int SortId { get; set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public IList<int> ItemIdList { get; set; }
    }
}
