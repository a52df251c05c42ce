/*
 * Data access behind the upload-result step. It reads an item and, by item id, its sort,
 * properties, pictures and sell properties, and it inserts and updates upload task detail rows.
 * Upload task details and move task details can each be read either as all rows or for a given
 * list of item ids. It also reads the combined upload task detail list, with or without a search
 * name and state, and looks up transfer records.
 */
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IDao
{
    /// <summary>
    /// MGJUploadResultDao 的接口（成员取自实现类）
    /// </summary>
    public interface IMGJUploadResultDao : IDaoBase
    {
        IList<Sp_item> GetSpItemList();

        void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList);

        IList<UploadTaskDetail> GetUploadTaskDetailList();

        /// <summary>
        /// This overload narrows the rows to the given item ids; it takes a concrete
        /// List&lt;int&gt;, so a caller holding only an IList&lt;int&gt; has to build a List first.
        /// </summary>
        IList<UploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList);

        Sp_item GetSpItemById(int itemId);

        Sp_sysSort GetSpSysSortById(int itemId);

        IList<Sp_property> GetSpPropertyList(int itemId);

        IList<Sp_pictures> GetSpPictruesList(int itemId);

        IList<Sp_sellProperty> GetSpSellProList(int itemId);

        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state);

        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList();

        IList<UploadTaskDetail> GetMoveTaskDetailList();

        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);

        /// <summary>
        /// Takes a list of transfer records and returns the target item id as a string, while
        /// GetTransferRecord looks a record up by an int target id.
        /// </summary>
        string GetTargetItemId(IList<Sp_transferRecord> list);

        Sp_transferRecord GetTransferRecord(int targetItemId);

        IList<Sp_pictures> GetSpPictruesListByMain(int itemId);
    }
}
