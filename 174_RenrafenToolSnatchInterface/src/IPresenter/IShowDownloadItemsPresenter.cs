using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.IPresenter
{
    /// <summary>
    /// 抓取结果（已下载商品列表）呈现器接口
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示抓取结果
        /// </summary>
        /// <param name="downloadMsg">抓取结果信息</param>
        void Start(string downloadMsg);

        /// <summary>
        /// 进行下一步操作（选择店铺）
        /// </summary>
        bool OnNext(IList<Sp_item> itemList);

        /// <summary>
        /// 删除商品
        /// </summary>
        void DeleteItem(int itemId);

        /// <summary>
        /// 重新抓取
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 导出到EXCEL
        /// </summary>
        void OnExportItem(Renrafen.Tool.ComModule.CommOperate.ViewEntity.SysEnumSnatch sysEnum, IList<Sp_item> itemList);

        /// <summary>
        /// 设置关键字过滤
        /// </summary>
        void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList);

        /// <summary>
        /// 自动进行智能过滤
        /// </summary>
        IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult);

        /// <summary>
        /// 返回上一步，重新输入商品链接地址
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 清除历史数据
        /// </summary>
        void OnClearHistoryData();

        /// <summary>
        /// 显示商品列表（可排除历史数据中已有的商品）
        /// </summary>
        void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg);

        /// <summary>
        /// 抓取结果视图
        /// </summary>
        UserControl ShowDownloadItemsView { get; }
    }
}
