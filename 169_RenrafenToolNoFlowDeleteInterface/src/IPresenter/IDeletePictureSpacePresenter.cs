using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.NoFlowDelete.IPresenter
{
    /// <summary>
    /// 清理图片空间
    /// </summary>
    public interface IDeletePictureSpacePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示页面
        /// </summary>
        void StartView();

        /// <summary>
        /// 添加商品
        /// </summary>
        void AddSpItemList(IList<Sp_itemList> itemList);

        /// <summary>
        /// 获取商品
        /// </summary>
        IList<Sp_itemList> GetSpItemList();

        /// <summary>
        /// 删除全部商品
        /// </summary>
        void DeleteSpItemList();

        /// <summary>
        /// 获取这些商品用到的图片（后台进行，结束时页面 HideProgressBar）
        /// </summary>
        void GetShopItemPicByOnlinekey(IList<string> onlinekeyLst, out string errorInfo);

        /// <summary>
        /// 获取全部商品的图片记录
        /// </summary>
        IList<Sp_itemContent> GetSpItemContentLst();

        /// <summary>
        /// 删除全部图片记录
        /// </summary>
        void ClearAllProSpItemContent();
    }
}
