using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// Host for the food-safety control.
    /// </summary>
    interface IEditFoodSecurityView : IViewBase
    {
        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        IPresenter.IEditFoodSecurityPresenter EditFoodSecurityPresenter { get; set; }

        /// <summary>
        /// 加载控件
        /// </summary>
        /// <param name="foodSecurityView"></param>
        void LoadView(UserControl foodSecurityView);

        /// <summary>
        /// 显示视图
        /// </summary>
        void ShowView(Sp_foodSecurity foodSecurity);

        /// <summary>
        /// 获取视图实体
        /// </summary>
        /// <returns></returns>
        Sp_foodSecurity GetViewEntity();
    }
}
