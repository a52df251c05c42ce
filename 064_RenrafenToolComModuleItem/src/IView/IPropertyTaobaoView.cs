using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 属性视图接口
    /// </summary>
    public interface IPropertyTaobaoView : IViewBase
    {
        #region 属性

        /// <summary>
        /// 淘宝页View接口属性
        /// </summary>
        IPresenter.IPropertyTaobaoPresenter PropertyTaobaoPresenter{ get; set; }

        #endregion 属性

        #region 方法

        /// <summary>
        /// 请求网页
        /// </summary>
        /// <param name="url">网页地址</param>
        void Request(string url);

        /// <summary>
        /// 显示新建平台分类窗口
        /// </summary>
        /// <param name="bean"></param>
        void ShowNewSysSysSort(Bean bean);

        /// <summary>
        /// 获取淘宝属性视图实体
        /// </summary>
        /// <returns></returns>
        PropertyTaobaoViewEntity GetPropertyViewEntity();

        /// <summary>
        /// 加载淘宝属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadProperty(PropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// 检查
        /// </summary>
        void Check();

        #endregion 方法
    }
}
