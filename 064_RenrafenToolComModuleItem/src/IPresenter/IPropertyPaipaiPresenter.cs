using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 拍拍网店的宝贝属性（营销属性）标签页中值提示接口
    /// </summary>
    public interface IPropertyPaipaiPresenter : ICommonPresenterBase, IPresenterBase
    {
        #region 属性

        /// <summary>
        /// 拍拍属性视图
        /// </summary>
        UserControl PropertyPaipaiView { get; }

        #endregion 属性

        #region 事件

        /// <summary>
        /// 改变平台分类事件
        /// </summary>
        void OnChangeSysSort(int sortId);

        /// <summary>
        /// 改变系统分类完成事件
        /// </summary>
        event ChangeSysSortEventHandler ChangeSysSort;

        /// <summary>
        /// 选择系统分类完成事件
        /// </summary>
        event SelectShopSortCompletedEventHandle SelectShopSortCompleted;

        #endregion 事件

        #region 方法

        /// <summary>
        /// 选择分类事件
        /// </summary>
        void OnSelectSort();

        /// <summary>
        /// 显示系统分类的属性
        /// </summary>
        /// <param name="sortId"></param>
        void OnShowSysSort(int sortId);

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

        /// <summary>
        /// 获取拍拍属性的视图实体
        /// </summary>
        /// <returns></returns>
        PropertyPaipaiViewEntity GetPropertyViewEntity();

        /// <summary>
        /// 加载拍拍属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadProperty(PropertyPaipaiViewEntity viewEntity);

        /// <summary>
        /// 检查
        /// </summary>
        void Check();

        #endregion 方法    
    }
}
