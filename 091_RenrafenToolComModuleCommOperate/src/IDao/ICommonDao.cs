/*
 * Contract for the shared data-package store used across the tools. It covers transfer records,
 * history data, items, pictures, properties and descriptions. Most members either read or replace
 * a whole table, or read and update the rows of one item. Each implementation inherits the base
 * members of ICommonDaoBase.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 接口数据DAO：迁移记录、历史数据、图片、属性和描述
    /// </summary>
    public interface ICommonDao : ICommonDaoBase
    {
        void AddTransferRecord(int sysId, int shopId);

        IList<Sp_uploadTaskDetail> GetUploadTaskDetailsByUploadState(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName);

        /// <summary>
        /// Overload with two extra out results. PacketHandlePresenter calls it with the target
        /// platform and shop id, or with shop 0 when exporting.
        /// </summary>
        void AddTransferRecord(int sysId, int shopId, out bool sameSysIdWithTarget, out List<int> itemIdList);

        bool AllItemIsSameSys();

        void UpdateSpItemCode(List<int> itemIdList);

        IList<Sp_itemContent> GetContentByItemIdList(List<int> itemIdList);

        void UpdateContentByItemId(int itemId, string content);

        List<LinkInfo> GetLinkInfos(string renrafenUserName);

        Sp_item GetSpItemById(int sourceItemId);

        IList<Sp_transferRecord> GetAllSpTransferRecordList();

        void InsertHistoryDataByTransferList(IList<Sp_transferRecord> list);

        IList<Historydata> GetAllHistoryData();

        void ClearHistoryData();

        void InsertSpTransferRecordList(List<Sp_transferRecord> list);

        void ClearSpTransferRecordListBySysId(int sysId);

        string GetSpPropertyNameList(int itemId);

        List<string> GetAllItemWirelessdesc();

        IList<Sp_pictures> GetAllSppictures();

        void UpdateSppictures(Sp_pictures sppictures);

        IList<Sp_item> GetAllSpitem();

        void DeleteAllSppictures();

        void InsertAllSppictures(IList<Sp_pictures> sppicturesList);

        IList<Sp_pictures> GetSpPicturesByItemId(int itemId);

        void UpdateBySpPicLst(IList<Sp_pictures> spPicLst);

        IList<Sp_property> GetSpPropertyLstByItemid(int itemId);

        void UpdateBySpPropLst(IList<Sp_property> spPropLst);

        Sp_itemContent GetSpItemContentByItemId(int itemId);

        void UpdateBySpItemContent(Sp_itemContent spItemCont);

        Sp_sysSort GetSpsysSortById(int itemId);
    }
}
