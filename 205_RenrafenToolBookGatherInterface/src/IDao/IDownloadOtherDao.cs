/*
 * Data-access contract for the download step. It reads the books to gather and the source-site
 * settings, fills and updates the Sp_waitDownloadItem queue, and saves each downloaded book as an
 * ItemDetailViewEntity. It logs outcomes in Sp_DownloadRecord and Sp_gatherHistorydata, and
 * supplies TransDetailItemEntity bundles and success counts to later steps.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：DownloadOtherDao
    /// </summary>
    public interface IDownloadOtherDao : IDaoBase
    {
        IList<Sp_gatherMessage> GetSpGatherMessageList();

        IList<Sp_waitDownloadItem> GetSpwaitDownloadItem();

        void ClearSpWaitDownloadItem();

        /// <summary>
        /// Takes a bool, while isISBN is an int column in the table definition, so the
        /// implementation has to map true and false to stored numbers.
        /// </summary>
        IList<Sp_gatherMessage> GetSpGatherMessageByIsISBNList(bool isISBN);

        IList<Sp_gatherSourceSet> GetSpGatherSourceSetList();

        void InsertSpWaitDownloadItemList(IList<Sp_waitDownloadItem> spWaitDownloadItemList);

        void InsertSpDownloadRecord(Sp_DownloadRecord spDownloadRecord);

        /// <summary>
        /// Receives the whole bundle (item, content, pictures, sort, properties) at once rather
        /// than one table per call.
        /// </summary>
        void SaveItemDetail(ItemDetailViewEntity viewEntity);

        /// <summary>
        /// List counterpart of InsertSpDownloadRecord.
        /// </summary>
        void InsertSpDownloadRecordList(IList<Sp_DownloadRecord> spDownloadRecordList);

        void InsertSpGatherHistoryData(Sp_gatherHistorydata historyData);

        IList<TransDetailItemEntity> GetTransDetailItemEntityList();

        int GetDownloadSuccessCount();

        void UpdateSpwaitDownloadItem(Sp_waitDownloadItem spwaitDownloadItem);

        void ClearDownloadData();

        bool GetSpGatherHistorydata(string isbn);

        void UpdateOperationData(OperationData data);

        void ClearTransDetailData();

        void UpdateSpDownloadRecordList(Sp_DownloadRecord spDownloadRecord);

        IList<Sp_DownloadRecord> GetSp_DownloadRecordList(string ISBN);
    }
}
