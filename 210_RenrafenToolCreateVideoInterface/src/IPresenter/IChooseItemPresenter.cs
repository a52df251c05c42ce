/*
 * Presenter contract for choosing items: it starts empty, from shop parameters or from a
 * ProductInfo list, resolves a URL to product info, and passes the chosen wait-download items on
 * to the next step.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 选择商品表现层接口
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        void Start();

        void Start(int sysId, string nick, bool isTmall, List<string> categoryIdList, string homePageUrl);

        void StartWithProductInfo(List<ProductInfo> proList);

        /// <summary>
        /// needCheckSpecificSuffix is passed with the URL; the contract does not say what is
        /// returned when nothing matches.
        /// </summary>
        ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix);

        void OnRestart();

        void OnNextStep(IList<Sp_waitDownloadItem> waitDownloadItemList);

        void OnShowSpItemList(bool isExcludeHistoryData);

        void OnClearHistoryData();
    }
}
