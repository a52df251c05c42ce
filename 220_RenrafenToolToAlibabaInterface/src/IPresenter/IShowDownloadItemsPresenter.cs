using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IPresenter
{
    /// <summary>
    /// 抓取到的商品列表页面
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示抓取到的商品
        /// </summary>
        void Start(string downloadMsg);

        /// <summary>
        /// 下一步：选择要发布到的阿里巴巴店铺
        /// </summary>
        void OnNext(IList<Sp_item> itemList);

        /// <summary>
        /// 删除商品
        /// </summary>
        void DeleteItem(int itemId);

        /// <summary>
        /// 手工过滤
        /// </summary>
        void CapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData);

        /// <summary>
        /// 重新获取商品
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
        /// 显示商品列表（是否排除历史数据）
        /// </summary>
        void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg);

        /// <summary>
        /// 页面
        /// </summary>
        UserControl ShowDownloadItemsView { get; }
    }
}
