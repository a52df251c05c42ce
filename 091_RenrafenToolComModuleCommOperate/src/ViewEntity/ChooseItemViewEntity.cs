using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    /// <summary>
    /// 被选中的表
    /// </summary>
    public class ChooseItemViewEntity
    {
        /// <summary>
        /// 被选中的宝贝列表
        /// </summary>
        public List<Sp_waitDownloadItem> ItemList { get; set; }
    }
}
