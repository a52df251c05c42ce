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
    /// 选择店铺（开始页面）
    /// </summary>
    public interface IStartNoFlowPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowMainView();

        /// <summary>
        /// 开始：进入查找无流量商品
        /// </summary>
        void StartClear();

        /// <summary>
        /// 获取上次找到的商品
        /// </summary>
        IList<Sp_itemList> GetSpItemList();

        /// <summary>
        /// 清除下载的商品
        /// </summary>
        void DeleteAll();

        /// <summary>
        /// 清除待下载商品
        /// </summary>
        void DeleteWaitDown();

        /// <summary>
        /// 删除上次找到的商品
        /// </summary>
        void DeleteSpItemList();

        /// <summary>
        /// 获取保存的店铺
        /// </summary>
        Sp_downloadShop GetDownloadShop();

        /// <summary>
        /// 删除保存的店铺
        /// </summary>
        void DeleteDownloadShop();
    }
}
