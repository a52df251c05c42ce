/*
 * Declares the source shop choosing view: its presenter is assigned through the property, ShowView
 * displays the view and ShowMessage reports text to the user.
 */
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 选择来源店铺界面接口
    /// </summary>
    public interface IChooseSourcesShopView : IViewBase
    {
        IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; set; }

        void ShowView();

        void ShowMessage(string msg);
    }
}
