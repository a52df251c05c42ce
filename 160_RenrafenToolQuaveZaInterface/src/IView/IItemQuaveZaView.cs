/*
 * Single-item edit window contract: InitData loads one item for a shop plus the ids it can page
 * between, and the description editor is hosted as a UserControl.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
{
    /// <summary>
    /// 单个商品编辑窗口
    /// </summary>
    public interface IItemQuaveZaView : IViewBase
    {
        IItemQuaveZaPresenter ItemQuaveZaPresenter { get; set; }

        /// <summary>
        /// 载入商品（itemIdList为可前后切换的商品）
        /// </summary>
        void InitData(int itemId, IList<int> itemIdList, int shopId);

        void LoadDescView(UserControl descView);

        void ShowView();

        void CloseView();
    }
}
