using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// Input for batch property editing: the same property values are applied to every item in
    /// ItemIdList.
    /// </summary>
    public class PropertyMogujieViewEntity
    {
        /// <summary>
        /// 除了单个商品修改以外的商品详情页中的属性项,全部走的是批量修改.可以修改属性值同时,也可以直接添加属性项
        /// 此属性就是用来获取这些商品的IdList用的
        /// </summary>
        public IList<int> ItemIdList { get; set; }

        /// <summary>
        /// 所选中的分类下的
        /// </summary>
        public IList<PropertyValueMogujieViewEntity> PropertyValueList { get; set; }
    }

    /// <summary>
    /// One property with its key and parallel lists of names and values, read together by position.
    /// </summary>
    public class PropertyValueMogujieViewEntity
    {
        /// <summary>
        /// 属性的ID
        /// </summary>
        public int PropertyId { get; set; }

        /// <summary>
        /// 属性的Key
        /// </summary>
        public string PropertyKey { get; set; }

        /// <summary>
        /// 系统ID
        /// </summary>
        public int SysId { get; set; }

        /// <summary>
        /// 属性的名称集合
        /// </summary>
        public IList<string> PropertyNames { get; set; }

        /// <summary>
        /// 属性的值集合
        /// </summary>
        public IList<string> PropertyValues { get; set; }
    }
}
