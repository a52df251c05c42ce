/*
 * The contract that the conversion result page uses. It queries converted items as view entities
 * by name, by completeness or by target ids. It changes their check results, names, pictures and
 * descriptions, and deletes records together with their items. Several of these methods return the
 * ids they changed, so the caller can refresh only those rows.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    /// <summary>
    /// 转换结果页面的业务：转换后的商品、它们的检测结果和描述、图片、属性
    /// </summary>
    public interface ITransDetailResultService : ICommonServiceBase
    {
        /// <summary>
        /// 已转换的商品（按商品名称查询，名称为空时全部）
        /// </summary>
        IList<TransDetailItemViewEntity> GetTransDetailResult(string searchName);

        /// <summary>
        /// 已转换的商品（按商品名称和完整性查询，1为完整）
        /// </summary>
        IList<TransDetailItemViewEntity> GetTransDetailResult(string searchName, int integrity);

        /// <summary>
        /// 指定的已转换商品
        /// </summary>
        IList<TransDetailItemViewEntity> GetTransDetailResult(IList<int> targetItemIds);

        /// <summary>
        /// 删除转换记录和转换得到的商品
        /// </summary>
        void DeleteTransferRecordAndItems(int targetItemId);

        /// <summary>
        /// 保存商品的检测结果
        /// </summary>
        void UpdateCheckResult(int itemId, string checkMsg);

        /// <summary>
        /// 修改商品名称（转换记录上的名称一起修改）
        /// </summary>
        void UpdateItemName(int itemId, string itemName);

        /// <summary>
        /// Sorts for the given items; the result page presenter passes this straight through.
        /// </summary>
        IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds);

        /// <summary>
        /// The presenter treats a null result as a missing item and skips it.
        /// </summary>
        Sp_item GetSpitemById(int itemId);

        /// <summary>
        /// Sort record of one item, returned as is to the presenter's caller.
        /// </summary>
        Sp_sysSort GetSpSortByItemId(int itemId);

        IList<Sp_property> GetItemProperties(int itemId);

        /// <summary>
        /// The presenter treats null as an item without pictures.
        /// </summary>
        IList<Sp_pictures> GetSpPicturesLst(int itemId);

        Sp_itemContent GetSpItemContentByItemId(int itemId);

        /// <summary>
        /// Writes back one changed picture record.
        /// </summary>
        void UpdateSppictures(Sp_pictures spPic);

        /// <summary>
        /// 商品名称和描述（批量清理描述用）
        /// </summary>
        List<Sp_itemContentDescViewEntity> GetSp_itemContentWithNameByIds(List<int> itemIdList);

        /// <summary>
        /// 商品描述和图片（批量替换图片用）
        /// </summary>
        List<ItemPicViewEntity> GetItemContentWithPicsByIds(List<int> itemIdList);

        /// <summary>
        /// 描述中没有的主图加到描述末尾(本地图片写成file:///地址)，返回描述有改动的商品
        /// </summary>
        IList<int> AddMainPicturesToContent(IList<Sp_item> itemList);

        /// <summary>
        /// 已上传的主图(有网络地址Url)在描述中的本地地址换成网络地址
        /// </summary>
        void ReplaceUploadedPicturesInContent(IList<int> itemIdList);

        /// <summary>
        /// 用销售属性图片(最多5张)替换商品主图，没有销售属性图片的商品不变；返回替换了的商品
        /// </summary>
        IList<int> SellProPicReplaceMainPic(IList<int> itemIdList);

        /// <summary>
        /// 删除转换记录和商品(多个)
        /// </summary>
        void DeleteTransferRecordAndItems(IList<int> targetItemIds);
    }
}
