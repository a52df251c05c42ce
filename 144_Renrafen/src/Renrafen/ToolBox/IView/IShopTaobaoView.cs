using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// ShowAutoGetAPI hosts the given browser so the Taobao API values can be fetched within the
    /// dialog; save results come back through OnSaveSuc or OnSaveFail.
    /// </summary>
    interface IShopTaobaoView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        IShopTaobaoPresenter Presenter { get; set; }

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
        /// 展示获取淘宝API
        /// </summary>
        void ShowAutoGetAPI(MyWebBrowser wb);
    }
}
