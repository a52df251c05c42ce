using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 宝贝属性标签页Service接口
    /// </summary>
    interface IPropertyTaobaoService : ICommonServiceBase, IServiceBase
    {
        #region 方法

        /// <summary>
        /// 获取子属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="parentPropertyId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <returns></returns>
        string GetChildProperty(int sortId, int parentPropertyId,string parentPropertyValue);

        /// <summary>
        /// 获取属性默认值
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        string GetDefaultValue(int sortId, string propertyId, string value);

        #endregion 方法
    }
}
