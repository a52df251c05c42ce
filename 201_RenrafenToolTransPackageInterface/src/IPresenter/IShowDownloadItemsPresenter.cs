using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IPresenter
{
    /// <summary>
    /// 导入的商品列表控制层接口
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示导入的商品
        /// </summary>
        void Start();

        /// <summary>
        /// 下一步：选中的商品进入资源匹配
        /// </summary>
        void OnNext(IList<Sp_item> itemList);

        /// <summary>
        /// 单个删除商品
        /// </summary>
        void DeleteItem(int itemId);

        /// <summary>
        /// 智能过滤
        /// </summary>
        void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList);

        /// <summary>
        /// 智能自动过滤
        /// </summary>
        IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult);

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 导出商品
        /// </summary>
        void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList);

        /// <summary>
        /// 上一步
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 清除历史数据
        /// </summary>
        void OnClearHistoryData();

        /// <summary>
        /// 获取和显示导入的商品
        /// </summary>
        void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg);

        /// <summary>
        /// 商品列表页面
        /// </summary>
        UserControl ShowDownloadItemsView { get; }
    }
}
