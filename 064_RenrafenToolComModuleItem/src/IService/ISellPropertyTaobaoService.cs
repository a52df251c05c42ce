using CommonUtilTools;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 淘宝网店的宝贝销售属性标签页Service接口
    /// </summary>
    interface ISellPropertyTaobaoService : ICommonServiceBase, IServiceBase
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

        #endregion 方法
    }
}
