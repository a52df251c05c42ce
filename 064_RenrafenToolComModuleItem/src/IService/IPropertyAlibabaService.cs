using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// Alibaba property service. Unlike the Taobao and Paipai versions, it also computes sellable
    /// quantity.
    /// </summary>
    interface IPropertyAlibabaService : ICommonServiceBase, IServiceBase
    {
        #region 方法

        /// <summary>
        /// 获取子属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="parentPropertyId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <returns></returns>
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);

        /// <summary>
        /// 获取属性默认值
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        string GetDefaultValue(int sortId, string propertyId, string value);


        #endregion 方法

        /// <summary>
        /// 获取可销售的数量
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        int GetCanSellCount(string sellProInfos, int itemId);


    }
}
