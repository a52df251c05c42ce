/*
 * Declares the internal data-access contract for the transfer-detail features. It reads a source
 * item and its parts by item id: content, pictures, sort, base, sell and custom properties, and
 * food security. It saves a target item through a platform-specific save method. It then updates,
 * inserts or deletes single records. The read members return the same entity types that the
 * SaveTargetItemInfoOf* members take together, so the parts of one item can be gathered and then
 * saved in a single call that returns an int.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IDao
{
    internal interface ICommonTransDetailDao : ICommonDaoBase, IDaoBase
    {
        IList<Sp_transferRecord> GetAllTranferRecord();
        /// <summary>
        /// Single-item form of GetItemShopSortsDic; the batch form returns one list of shop sorts
        /// for each int key.
        /// </summary>
        IList<Sp_shopSort> GetItemShopSorts(int targetItemId);
        Dictionary<int, IList<Sp_shopSort>> GetItemShopSortsDic(IList<int> targetItemIdList);
        void UpdateTransforeRecord(Sp_transferRecord transferRecord);
        /// <summary>
        /// The three GetItem overloads narrow the lookup step by step: by id alone, then with the
        /// isUseOnlinekey flag, then also with a sysid.
        /// </summary>
        Sp_item GetItem(int itemId);
        Sp_item GetItem(int itemId, bool isUseOnlinekey);
        Sp_item GetItem(int itemId, bool isUseOnlinekey, int sysid);
        void UpdateSpAlibabaItem(Sp_alibabaItem spalibabaItem);
        /// <summary>
        /// Batch form of GetItem, returning one Sp_item per int key instead of one call per id.
        /// </summary>
        Dictionary<int, Sp_item> GetItemDic(IList<int> itemIdList);

        Sp_sysSort GetItemSysSort(int itemId);
        Sp_itemContent GetItemContent(int itemId);
        IList<Sp_pictures> GetItemPictures(int itemId);
        IList<Sp_property> GetItemProperties(int itemId);
        IList<Sp_sellProperty> GetItemSellProperties(int itemId);
        IList<Sp_customProperty> GetItemCustomProperty(int itemId);
        IList<Sp_customPropertyValue> GetItemCustomPropertyValue(int itemId);
        /// <summary>
        /// This overload narrows the values to a single custom property id.
        /// </summary>
        IList<Sp_customPropertyValue> GetItemCustomPropertyValue(int itemId, int customPropertyId);
        /// <summary>
        /// Both overloads share the name GetCustomProperty, but the three-argument one returns a
        /// Sp_customPropertyValue found by item, property id and value text; the argument count
        /// selects the return type.
        /// </summary>
        Sp_customProperty GetCustomProperty(int itemId, string customPropertyName);
        Sp_customPropertyValue GetCustomProperty(int itemId, int customPropertyId, string customPropertyValue);
        /// <summary>
        /// InsertTransDetail and InsertTransDetailNewSell take the same parameters, two
        /// string-to-string dictionaries among them, and both return an int.
        /// </summary>
        int InsertTransDetail(TransDetailProViewEntity transDetailViewEntity, Sp_transferRecord.TransDetailTypeEnum transDetailTypeEnum, int sourceItemId, Dictionary<string, string> dicProIdAndProName, Dictionary<string, string> dicDesProNameAndPic);
        int InsertTransDetailNewSell(TransDetailProViewEntity transDetailViewEntity, Sp_transferRecord.TransDetailTypeEnum transDetailTypeEnum, int sourceItemId,
            Dictionary<string, string> dicProIdAndProName, Dictionary<string, string> dicDesProNameAndPic);
        /// <summary>
        /// Maps string keys to Sys_sysProperty entries for one sort id; ITransDetailDao declares
        /// the same member.
        /// </summary>
        Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId);

        #region 转搬和数据搬家时，保存目标宝贝数据

        /// <summary>
        /// Of the three save methods, only the Paipai one takes the two custom-property
        /// dictionaries, and it takes no food-security record.
        /// </summary>
        int SaveTargetItemInfoOfPaipai(Sp_item spItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, Sp_sysSort spSysSort, IList<Sp_property> lstTargetSpProperty, IList<Sp_sellProperty> lstSpSellProperty, Dictionary<string, string> dicFidAndCusProName, Dictionary<string, string> dicCusProValueNameAndFide);
        /// <summary>
        /// The Taobao save takes a Sp_foodSecurity, which GetSpFoodSecurity reads for an item id.
        /// </summary>
        int SaveTargetItemInfoOfTaobao(Sp_item spItem, Sp_foodSecurity spFoodSecurity, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, Sp_sysSort spSysSort, IList<Sp_property> lstTargetSpProperty, IList<Sp_sellProperty> lstSpSellProperty);
        Sp_foodSecurity GetSpFoodSecurity(int itemId);

        /// <summary>
        /// The Alibaba save takes a Sp_alibabaItem and food security but no base property list,
        /// unlike the Paipai and Taobao saves.
        /// </summary>
        int SaveTargetItemInfoOfAlibaba(Sp_item spItem, Sp_alibabaItem spAlibabaItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstPictures, Sp_sysSort spSysSort, IList<Sp_sellProperty> targetSellPropertyList, Sp_foodSecurity spFoodSecurity);
        bool ExistSellPro(int itemId);
        string GetShowUrl(int itemId);
        void UpdateSpItem(Sp_item spItem);
        void UpdateSpPicture(Sp_pictures spPicture);
        IList<Sp_property> GetItemBaseProperties(int itemId);
        /// <summary>
        /// Batch form of GetShowUrl with one string per int key.
        /// </summary>
        Dictionary<int, string> GetShowUrlDic(IList<int> itemIdList);
        /// <summary>
        /// These three batch reads take List&lt;int&gt;, whereas GetItemDic and GetShowUrlDic
        /// accept any IList&lt;int&gt;.
        /// </summary>
        IList<Sp_item> GetItemByItemIdList(List<int> itemIdList);
        IList<Sp_sysSort> GetItemSysSortByItemIdList(List<int> itemIdList);
        IList<Sp_property> GetItemBasePropertiesByItemIdList(List<int> itemIdList);
        #endregion

        void OldTransNewStock(int toSortId, int targetItemId, int toShopId);
        void UpdateSpItemContent(Sp_itemContent spItemContent);
        /// <summary>
        /// Each of these three inserts returns a value of the same entity type it is given.
        /// </summary>
        Sp_item InsertItem(Sp_item spItem);
        Sp_customProperty InsertCustomProperty(Sp_customProperty customProperty);
        Sp_customPropertyValue InsertCustomPropertyValue(Sp_customPropertyValue customPropertyValue);
        void InsertSpProperty(Sp_property spPro);
        void UpdateSpsellPropertyList(IList<Sp_sellProperty> lstTargetSpSellProperty);
        void AddShipWay(Sp_item spItem, int tosysId);
        /// <summary>
        /// The only delete here that returns a bool.
        /// </summary>
        bool DeleteAllPaipaiSellProByItemId(int targetItemId);
        /// <summary>
        /// Same signature shape as InsertSpSellPro below: one Sp_sellProperty in, one out.
        /// </summary>
        Sp_sellProperty InsertSpSellProperty(Sp_sellProperty tagSpSellPro);
        /// <summary>
        /// 添加单个分销属性
        /// </summary>
        /// <param name="spSellPro"></param>
        /// <returns></returns>
        Sp_sellProperty InsertSpSellPro(Sp_sellProperty spSellPro);

        void ClearSpItemCode(int itemId);
        Sp_alibabaItem GetSpAlibabaItem(int itemId);
        void DeleteSpPicture(int itemId);
        void InsertSpPictures(Sp_pictures spPic);
        /// <summary>
        /// Takes the Sp_alibabaItem type from the TransLorraroData namespace, not the DbEntity type
        /// used elsewhere in this interface.
        /// </summary>
        void InsertSpAlibabaItem(List<Renrafen.Tool.ComModule.TransLorraroData.DbEntity.Sp_alibabaItem> list);
        /// <summary>
        /// Takes the DbEntity Sp_alibabaItem, so a list built for InsertSpAlibabaItem cannot be
        /// passed here unchanged.
        /// </summary>
        void DeleteSpAlibabaItem(IList<Sp_alibabaItem> list);
        void UpdateSpProperty(Sp_property spPro);
        void DeleteSpPropertyPicUrl(int id);
    }
}
