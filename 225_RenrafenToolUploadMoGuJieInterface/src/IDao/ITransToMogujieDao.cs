using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.IDao
{
    /// <summary>
    /// TransToMogujieDao 的接口（成员取自实现类）
    /// </summary>
    public interface ITransToMogujieDao : IDaoBase
    {
        /// <summary>
        /// Returns null when there is no session, and otherwise the list for the logged-in user
        /// only.
        /// </summary>
        IList<Sp_item> GetSpItemList();

        IList<Sp_pictures> GetSpPicturesList(int itemId);

        Sp_itemContent GetContent(int itemId);

        int Save(TransDetailViewInfo viewInfo);

        Sp_transferRecord GetSptransferRecord(int itemId);

        /// <summary>
        /// Sets the target item id on the passed object before the session check, so the caller's
        /// instance changes even when nothing is written.
        /// </summary>
        void UpdateSptransferRecord(Sp_transferRecord trans, int targetItemId);

        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        /// <summary>
        /// Deletes the current user's sysId 20 items with their pictures, sell properties and
        /// transfer records in one transaction.
        /// </summary>
        void ClearTransData();

        Sp_itemContent GetSpItemContentByItemId(int itemId);

        IList<Sp_property> GetSpProList(int itemId, bool isSell);

        IList<Sp_property> GetSpProList(int itemId);

        Sp_sysSort GetSysSortByItemId(int itemId);

        void InsertPicture(IList<Sp_pictures> spPictureList);

        void UpdateItemContent(Sp_itemContent itemContent);

        Sp_foodSecurity GetFoodSecurity(int itemId);

        IList<Sp_property> GetItemProperties(int itemId);
    }
}
