using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 拍拍属性视图接口
    /// </summary>
    interface IPropertyPaipaiView : IViewBase
    {
        #region 属性

        /// <summary>
        /// 拍拍页View接口属性
        /// </summary>
        IPresenter.IPropertyPaipaiPresenter PropertyPaipaiPresenter
        {
            get;
            set;
        }

        #endregion 属性

        #region 方法

        /// <summary>
        /// 请求网页
        /// </summary>
        /// <param name="url"></param>
        void Request(string url);

        /// <summary>
        /// 显示新建平台分类窗口
        /// </summary>
        /// <param name="bean"></param>
        void ShowNewSysSysSort(Bean bean);

        /// <summary>
        /// 获取拍拍属性视图实体
        /// </summary>
        /// <returns></returns>
        PropertyPaipaiViewEntity GetPropertyViewEntity();

        /// <summary>
        /// 加载拍拍属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadProperty(PropertyPaipaiViewEntity viewEntity);

        /// <summary>
        /// 检查视图状态
        /// </summary>
        void Check();

        #endregion 方法
    }
}
