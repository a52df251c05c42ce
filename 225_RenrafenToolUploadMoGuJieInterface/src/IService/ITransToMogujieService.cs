/*
 * Service that reads an item's data for transfer and saves the outcome. By item id it reads the
 * item content, properties, sort, pictures, sell properties, transfer record and food security
 * details. Save stores a TransDetailViewInfo and returns an int. It also inserts pictures and
 * updates item content.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// TransToMogujieService 的接口（成员取自实现类）
    /// </summary>
    public interface ITransToMogujieService : IServiceBase
    {
        IList<Sp_item> GetSpItemList();

        Sp_itemContent GetSpItemContentByItemId(int itemId);

        /// <summary>
        /// isSell is handed to the data layer to choose which properties are read.
        /// </summary>
        IList<Sp_property> GetSpProList(int itemId, bool isSell);

        Sp_sysSort GetSysSortByItemId(int itemId);

        IList<Sp_pictures> GetSpPicturesList(int itemId);

        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        Sp_transferRecord GetSptransferRecord(int itemId);

        int Save(TransDetailViewInfo viewInfo);

        /// <summary>
        /// One-argument overload; the two-argument form adds isSell.
        /// </summary>
        IList<Sp_property> GetSpProList(int itemId);

        void InsertPicture(IList<Sp_pictures> spPictureList);

        void UpdateItemContent(Sp_itemContent itemContent);

        /// <summary>
        /// 根据商品Id获取食品认证信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns>返回对象为空表示未取到值</returns>
        Sp_foodSecurity GetFoodSecurity(int itemId);

        /// <summary>
        /// Separate from both GetSpProList overloads, though it also returns Sp_property rows by
        /// item id.
        /// </summary>
        IList<Sp_property> GetItemProperties(int itemId);
    }
}
