using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 商品Presenter.
    /// </summary>
    public interface IItemPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 开启淘分宝商品编辑.
        /// </summary>
        /// <param name="sys_shop"></param>
        void Start(Sys_shop sys_shop, bool isCS);

        /// <summary>
        /// 开启批量商品编辑.
        /// </summary>
        /// <param name="sysShop"></param>
        void Start(Sys_shop sysShop);

        /// <summary>
        /// 视图.
        /// </summary>
        UserControl ItemView { get; }

        /// <summary>
        /// 填充视图.
        /// </summary>
        /// <param name="itemId"></param>
        void FillView(int itemId);

        /// <summary>
        /// 插入商品.
        /// </summary>
        bool Insert();

        /// <summary>
        /// 修改商品.
        /// </summary>
        bool Update(int itemId);

        /// <summary>
        /// 切换下方的会话窗体tab
        /// </summary>
        /// <param name="tabPageType">Tab类型.</param>
        void ShowTab(TabPageTypeEnum tabPageType);
    }
}
