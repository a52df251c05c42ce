using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IPresenter
{
    /// <summary>
    /// 显示抓取的商品（第三步）
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示抓取成功的商品
        /// </summary>
        void Start(string downloadMsg);

        /// <summary>
        /// 下一步：生成二维码
        /// </summary>
        void NextStep();

        /// <summary>
        /// 删除抓取的商品
        /// </summary>
        void DeleteItem(int itemId);

        /// <summary>
        /// 清除数据，回到选择商品
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 上一步：回到选择商品
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 导出商品信息
        /// </summary>
        void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList);

        /// <summary>
        /// 清除历史记录
        /// </summary>
        void OnClearHistoryData();

        /// <summary>
        /// 显示商品（isExcludeHistoryData：排除以前抓取过的商品）
        /// </summary>
        void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg);

        /// <summary>
        /// 页面
        /// </summary>
        UserControl ShowDownloadItemsView { get; }
    }
}
