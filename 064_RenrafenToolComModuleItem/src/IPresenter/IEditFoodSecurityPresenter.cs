using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 编辑食品安全信息窗口Presenter接口.
    /// </summary>
    public interface IEditFoodSecurityPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 食品安全控件视图
        /// </summary>
        UserControl FoodSecurityControl { get; }

        /// <summary>
        /// 获取食品安全实体.
        /// </summary>
        /// <returns></returns>
        Sp_foodSecurity GetFoodSecurityViewEntity();

        /// <summary>
        /// 加载食品安全信息.
        /// </summary>
        /// <param name="foodSecurity"></param>
        void ShowView(Sp_foodSecurity foodSecurity);

        /// <summary>
        /// 加载View，主要是加载食品安全信息
        /// </summary>
        void LoadView();
    }
}
