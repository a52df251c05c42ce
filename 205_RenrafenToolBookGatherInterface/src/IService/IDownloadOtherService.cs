/*
 * Service contract for downloading book details: it reads the wait list, gather messages and
 * source settings, runs the download and records results. Progress and completion are reported
 * through two events. Callers subscribe before calling StartDownload, since a C# event only
 * reaches handlers attached when it is raised.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 下载图书详情
    /// </summary>
    public interface IDownloadOtherService : IServiceBase
    {
        event ProgressChangedEventHandler progressChangedEventHander;

        event DownloadEndEventHandler downloadEndEventHandler;

        /// <summary>
        /// The three Clear methods are separate, so download data, the wait list and transform
        /// details can be reset independently.
        /// </summary>
        void ClearDownloadData();

        void ClearSpWaitDownloadItem();

        void ClearTransDetailData();

        int GetDownloadSuccessCount();

        IList<Sp_gatherMessage> GetSpGatherMessageByIsISBNList(bool isISBN);

        IList<Sp_gatherSourceSet> GetSpGatherSourceSetList();

        IList<Sp_waitDownloadItem> GetSpwaitDownloadItem();

        IList<TransDetailItemEntity> GetTransDetailItemEntityList();

        void InsertSpDownloadRecordList(IList<Sp_DownloadRecord> spDownloadRecordList);

        void InsertSpWaitDownloadItemList(IList<Sp_waitDownloadItem> spWaitDownloadItemList);

        /// <summary>
        /// 在后台线程中下载这些图书的详情（successCount 为已下载成功的个数），事件在界面线程上触发
        /// </summary>
        void StartDownload(IList<Sp_waitDownloadItem> spWaitDownloadItemList, int successCount);

        void UpdateOperationData(OperationData data);
    }
}
