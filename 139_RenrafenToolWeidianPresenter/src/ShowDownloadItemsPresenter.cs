/*
 * Shows the downloaded source items, leaving out those already converted to Weidian, and moves the
 * wizard forward or back. Start filters the service's item list by Sysid and passes it to the view
 * together with the last download message. DeleteItem removes an item and redraws through Start
 * with an empty message, so the stored message stays on screen. NextStep and OnBeforeStep start
 * the data-setting and item-selection presenters.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 已下载的宝贝：可删除，然后进入数据设置（店铺、价格、分类）
    /// </summary>
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        private IShowDownloadItemsView _showDownloadItemsView;
        private ISpItemService _spItemService;
        /// <summary>
        /// Holds the last non-empty download message, so the page keeps showing it after a deletion
        /// or when the user returns from a later step.
        /// </summary>
        private string _downloadMsg = string.Empty;

        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownloadItemsView, ISpItemService spItemService)
        {
            _showDownloadItemsView = showDownloadItemsView;
            // Registers this presenter with the view, which forwards its actions here.
            _showDownloadItemsView.Presenter = this;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 显示已下载的宝贝（已转换的微店宝贝不在其中）；返回时没有下载信息则沿用上次的
        /// </summary>
        public void Start(string downloadMsg)
        {
            if (!string.IsNullOrEmpty(downloadMsg))
            {
                _downloadMsg = downloadMsg;
            }
            List<Sp_item> itemList = new List<Sp_item>();
            // A null list from the service is treated as empty, so the view always receives a
            // list, possibly with no items.
            foreach (Sp_item item in _spItemService.GetList() ?? new List<Sp_item>())
            {
                if (item.Sysid != (int)ViewEntity.ProductSysEnum.WeiDian)
                {
                    itemList.Add(item);
                }
            }
            _showDownloadItemsView.ShowItem(_downloadMsg, itemList);
        }

        public void NextStep()
        {
            ObjectGetter.GetPresenter<IDataSetPresenter>().Start();
        }

        public void DeleteItem(int itemId)
        {
            _spItemService.DeleteItem(itemId);
            // An empty message makes Start reuse the message stored in _downloadMsg.
            Start(string.Empty);
        }

        public void OnBeforeStep()
        {
            ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
        }
    }
}
