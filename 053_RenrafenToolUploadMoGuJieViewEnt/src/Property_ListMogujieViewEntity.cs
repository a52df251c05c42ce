using System.Collections.Generic;

namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 批量属性标签修改主界面=》属性列表实例
    /// </summary>
    public class Property_ListMogujieViewEntity
    {
        /// <summary>
        /// 分类名称
        /// </summary>
        public string SortName { get; set; }

        /// <summary>
        /// 分类ID
        /// </summary>
        public int SortId { get; set; }

        /// <summary>
        /// 被选中的分类下的商品的
        /// </summary>
        public IList<int> ItemIdList { get; set; }
    }
}
