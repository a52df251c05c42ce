using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using RenrafenCommonUtil;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// ShowDownloadItemsPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 已下载商品的列表控件
        /// </summary>
        System.Windows.Forms.UserControl ShowDownloadItemsView { get; }

        /// <summary>
        /// Created on first use only; a value set from outside replaces the lazily built one.
        /// </summary>
        IChooseItemPresenter ChooseItemPresenter { get; set; }

        /// <summary>
        /// The tool code is set only when this presenter builds the instance itself, not when one
        /// is assigned through the setter.
        /// </summary>
        IExportPresenter ExportPresenter { get; set; }

        IChooseShopPresenter ChooseShopPresenter { get; set; }

        ITryUsePresenter TryUsePresenter { get; set; }

        /// <summary>
        /// Read-only and lazily built; no tool code is set on it here.
        /// </summary>
        IDataSetPresenter DataSetPresenter { get; }

        void Start(string downloadMsg);

        void NextStep();

        void DeleteItem(int itemId);

        void OnRestart();

        /// <summary>
        /// 导出数据
        /// </summary>
        void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList);

        /// <summary>
        /// Runs keyword filtering on the given items, deletes the matches, then redisplays every
        /// stored item. Errors are only logged, so the view may keep its old list.
        /// </summary>
        void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList);

        /// <summary>
        /// Returns the items left after automatic keyword filtering. isNotNextResult becomes false
        /// only when something was filtered out. Empty input returns null; no matches or an
        /// exception return the input unchanged.
        /// </summary>
        IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult);

        /// <summary>
        /// Reloads the current user's downloaded but unprocessed items and hands them back to item
        /// choice before releasing the view.
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 清除历史数据
        /// </summary>
        void OnClearHistoryData();

        void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg);
    }
}
