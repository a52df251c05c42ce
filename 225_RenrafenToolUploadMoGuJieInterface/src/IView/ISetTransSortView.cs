/*
 * Contract for the shop-category page, which embeds a category conversion control through
 * LoadRefView; the presenter enables the next step and shows errors through it.
 */
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 店铺分类（类目转换）页面，内嵌类目转换控件
    /// </summary>
    public interface ISetTransSortView : IViewBase
    {
        ISetTransSortPresenter Presenter { get; set; }

        void LoadRefView(UserControl refTransSortView);

        void SetNextStepEnabled(bool enabled);

        void ShowView();

        void ShowErrMsg(string message);

        /// <summary>
        /// 按来源系统改提示
        /// </summary>
        void ChangeMessage(int sysId);
    }
}
