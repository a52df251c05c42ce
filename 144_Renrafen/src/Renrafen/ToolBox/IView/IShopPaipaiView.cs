using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
     /// <summary>
     /// Follows the same save and dialog pattern as the other shop views, but has no automatic API
     /// step.
     /// </summary>
     interface IShopPaipaiView : Renrafen.ToolBox.Common.IViewBase
    {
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
        IShopPaipaiPresenter Presenter { get; set; }

    }
}
