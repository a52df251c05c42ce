/*
 * Presenter contract for the first gathering step. It starts and resets the source list and its
 * order, keeps the list of books to gather, and imports default values from a file. It finds books
 * three ways: by a URL list, by condition, or from activity-page URLs. The Sp_CacheitemList
 * results go to OnNextStep, and messages come back through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.IPresenter
{
    /// <summary>
    /// 展示器：ChooseSourcesShopPresenter
    /// </summary>
    public interface IChooseSourcesShopPresenter : IPresenterBase
    {
        void Start();

        void OnSourceReset();

        void RefreshSourceOrder();

        void ReStart();

        void OnNextStep(IList<Sp_CacheitemList> listSpCacheItem);

        bool DownloadExcelModel(string strUrlFilePath, string strLocalDirPath);

        void SaveGatheMessage(Sp_gatherMessage spGatherMessage);

        int GetGatherMessageCount();

        void DeleteGatherMessage(string isbn);

        IList<Sp_gatherMessage> GetSpGatherMessage();

        /// <summary>
        /// Returns the parsed rows and reports through errorMsg and resultMsg; as out parameters,
        /// both are always assigned when the method returns normally.
        /// </summary>
        IList<Sp_importDefaultValueItem> Import(string filePathAndName, out string errorMsg, out string resultMsg);

        void ClearGatherSavaData();

        IList<Sp_importDefaultValueItem> GetAllImDeValueItem();

        /// <summary>
        /// Returns nothing; its only outcome is the result string.
        /// </summary>
        void UrlGather(string urlList, out string result);

        IList<Sp_CacheitemList> ConditionGather(out string Error);

        IList<Sp_CacheitemList> GatherDDActiUrl(string ddActivityUrls,out string Error);

        string UrlEncode(string strCode);

        IDownloadSetPresenter DownloadSetPresenter { get; }

        IChooseItemPresenter ChooseItemPresenter { get; }

        IGatheSourceSetPresenter GatheSourceSetPresenter { get; }

        string WaterPicPath { get; }




    }
}
