using CommonUtilTools;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 销售属性标签页窗口接口
    /// </summary>
    interface ISellPropertyTaobaoView : IViewBase
    {
        #region 属性

        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        IPresenter.ISellPropertyTaobaoPresenter SellPropertyTaobaoPresenter { get; set; }

        #endregion 属性

        #region 方法

        /// <summary>
        /// 请求网页
        /// </summary>
        /// <param name="url"></param>
        void Request(string url);

        /// <summary>
        /// 获取淘宝销售属性的视图实体
        /// </summary>
        /// <returns></returns>
        SellPropertyTaobaoViewEntity GetSellPropertyViewEntity();

        /// <summary>
        /// 加载淘宝销售属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// 检查
        /// </summary>
        void Check(string price);

        #endregion 方法
    }
}
