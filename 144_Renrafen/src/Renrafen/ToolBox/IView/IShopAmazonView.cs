using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// The presenter answers a save with OnSaveSuc, or with OnSaveFail passing the entity back so
    /// the entered values can be shown again; the add and edit dialogs return whether the user
    /// confirmed.
    /// </summary>
    interface IShopAmazonView : Renrafen.ToolBox.Common.IViewBase
    {

        /// <summary>
        /// 展示获取AMAZON-API
        /// </summary>
        void ShowAutoGetAPI(MyWebBrowser wb);

        /// <summary>
        /// 返回保存成功
        /// </summary>
        void OnSaveSuc();

        /// <summary>
        /// 返回保存失败
        /// </summary>
        void OnSaveFail(ShopViewEntity viewEntity);

        /// <summary>
        /// 展示对话框
        /// </summary>
        bool ShowViewForAddShop();

        /// <summary>
        /// 展示器装填
        /// </summary>
        bool ShowViewForEditShop(ShopViewEntity viewEntity);

        /// <summary>
        /// 相应的视图模型
        /// </summary>
        IShopAmazonPresenter Presenter { get; set; }
    }
}
