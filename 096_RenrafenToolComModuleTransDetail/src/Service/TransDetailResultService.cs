/*
 * Serves the transfer-result page. It turns transfer records into display rows and passes page
 * actions on item names, pictures, descriptions and deletions to two DAOs. Record queries go to
 * the result DAO, while items, sort names and description content mostly come from the common DAO,
 * so both DAOs are registered with the base class in the constructor. The three
 * GetTransDetailResult overloads differ only in how records are selected, and all of them end in
 * ToViewEntityList. The description and picture methods read an item's rows, rewrite them in
 * memory and write back only what changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 转换结果页面的业务
    /// </summary>
    internal class TransDetailResultService : CommonBaseService, ITransDetailResultService
    {
        private ITransDetailResultDao _transDetailResultDao;
        private ICommonTransDetailDao _commonTransDetailDao;

        public TransDetailResultService(ITransDetailResultDao transDetailResultDao, ICommonTransDetailDao commonTransDetailDao)
        {
            _transDetailResultDao = transDetailResultDao;
            _commonTransDetailDao = commonTransDetailDao;
            RegisterDao(_transDetailResultDao);
            RegisterDao(_commonTransDetailDao);
        }

        public IList<TransDetailItemViewEntity> GetTransDetailResult(string searchName)
        {
            return ToViewEntityList(_transDetailResultDao.GetTransferRecords(searchName));
        }

        public IList<TransDetailItemViewEntity> GetTransDetailResult(string searchName, int integrity)
        {
            return ToViewEntityList(_transDetailResultDao.GetTransferRecords(searchName, integrity));
        }

        public IList<TransDetailItemViewEntity> GetTransDetailResult(IList<int> targetItemIds)
        {
            // Records are taken from the values of the DAO's id-keyed dictionary, so the output
            // follows that dictionary's enumeration order, which need not match targetItemIds.
            return ToViewEntityList(new List<Sp_transferRecord>(_transDetailResultDao.GetTransferResortdDic(targetItemIds).Values));
        }

        /// <summary>
        /// 转换记录 -> 页面显示的商品（没有目标商品的记录不显示）
        /// </summary>
        private IList<TransDetailItemViewEntity> ToViewEntityList(IList<Sp_transferRecord> recordList)
        {
            IList<TransDetailItemViewEntity> viewEntityList = new List<TransDetailItemViewEntity>();
            if (recordList == null || recordList.Count <= 0)
            {
                return viewEntityList;
            }
            // Target ids are gathered first so items and sort names are loaded in two batch calls
            // instead of one call per record.
            List<int> itemIdList = new List<int>();
            foreach (Sp_transferRecord record in recordList)
            {
                if (record.Targetitemid > 0)
                {
                    itemIdList.Add(record.Targetitemid);
                }
            }
            Dictionary<int, Sp_item> dicItem = _commonTransDetailDao.GetItemDic(itemIdList);
            Dictionary<int, string> dicSortName = new Dictionary<int, string>();
            // The sort query is skipped when no record has a target item, but the item dictionary
            // call is still made with the empty list.
            if (itemIdList.Count > 0)
            {
                foreach (Sp_sysSort sysSort in _commonTransDetailDao.GetItemSysSortByItemIdList(itemIdList))
                {
                    // If an item has several sort rows, the last one read supplies its name.
                    dicSortName[sysSort.Itemid] = sysSort.Syssortname;
                }
            }
            foreach (Sp_transferRecord record in recordList)
            {
                Sp_item item = null;
                // Records whose target item is missing are dropped, so the page can show fewer
                // rows than there are records.
                if (record.Targetitemid <= 0 || !dicItem.TryGetValue(record.Targetitemid, out item))
                {
                    continue;
                }
                string sortName = null;
                // An item with no sort row leaves SortName null.
                dicSortName.TryGetValue(item.Id, out sortName);
                viewEntityList.Add(new TransDetailItemViewEntity()
                {
                    ItemId = item.Id,
                    Photo = item.Photo,
                    ItemName = item.Name,
                    Price = DataConvert.ToString(item.Price),
                    Num = DataConvert.ToString(item.Nums),
                    Code = item.Code,
                    ShopSortNames = item.Shopsortnames,
                    Integrity = record.Integrity == 1,
                    ModifyName = "修改",
                    DeleteName = "删除",
                    SysId = item.Sysid,
                    ShopId = item.Shopid,
                    Modifyinfo = record.Modifyinfo,
                    ShowUrl = item.Showurl,
                    SortName = sortName
                });
            }
            return viewEntityList;
        }

        public void DeleteTransferRecordAndItems(int targetItemId)
        {
            _transDetailResultDao.DeleteTransferRecordAndItems(targetItemId);
        }

        public void UpdateCheckResult(int itemId, string checkMsg)
        {
            _transDetailResultDao.UpdateCheckResult(itemId, checkMsg);
        }

        public void UpdateItemName(int itemId, string itemName)
        {
            // Renaming writes through two DAO calls: first the updated item entity, then
            // UpdateItemName with the same id and name. An unknown id returns without any write.
            Sp_item item = _transDetailResultDao.GetSpitemById(itemId);
            if (item == null)
            {
                return;
            }
            item.Name = itemName;
            _transDetailResultDao.ModifySpItemBySpItemName(item);
            _transDetailResultDao.UpdateItemName(itemId, itemName);
        }

        public IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds)
        {
            return _transDetailResultDao.GetSpsysSortListBySpItemList(itemIds);
        }

        public Sp_item GetSpitemById(int itemId)
        {
            return _transDetailResultDao.GetSpitemById(itemId);
        }

        public Sp_sysSort GetSpSortByItemId(int itemId)
        {
            return _transDetailResultDao.GetSpSortByItemId(itemId);
        }

        public IList<Sp_property> GetItemProperties(int itemId)
        {
            return _transDetailResultDao.GetItemProperties(itemId);
        }

        public IList<Sp_pictures> GetSpPicturesLst(int itemId)
        {
            return _transDetailResultDao.GetSpPictures(itemId);
        }

        public Sp_itemContent GetSpItemContentByItemId(int itemId)
        {
            return _commonTransDetailDao.GetItemContent(itemId);
        }

        public void UpdateSppictures(Sp_pictures spPic)
        {
            _transDetailResultDao.UpdateSppictures(spPic);
        }

        public List<Sp_itemContentDescViewEntity> GetSp_itemContentWithNameByIds(List<int> itemIdList)
        {
            return _transDetailResultDao.GetSp_itemContentWithNameByIds(itemIdList);
        }

        public List<ItemPicViewEntity> GetItemContentWithPicsByIds(List<int> itemIdList)
        {
            return _transDetailResultDao.GetItemContentWithPicsByIds(itemIdList);
        }
    
        public IList<int> AddMainPicturesToContent(IList<Sp_item> itemList)
        {
            // Only items whose description actually grew are returned.
            IList<int> changedItemIds = new List<int>();
            if (itemList == null)
            {
                return changedItemIds;
            }
            foreach (Sp_item item in itemList)
            {
                Sp_itemContent content = _commonTransDetailDao.GetItemContent(item.Id);
                IList<Sp_pictures> pictures = _transDetailResultDao.GetSpPictures(item.Id);
                // Items with no content row or no picture list are skipped untouched.
                if (content == null || pictures == null)
                {
                    continue;
                }
                string desc = content.Content ?? string.Empty;
                string added = string.Empty;
                foreach (Sp_pictures picture in pictures)
                {
                    // A picture is appended only when its file name does not already appear
                    // anywhere in the description, ignoring case. For example, a local path
                    // pic\TOOL\a.jpg is skipped if the text already contains a.jpg. Pictures with
                    // no local path are never added.
                    if (string.IsNullOrEmpty(picture.Localpath) || desc.IndexOf(GetFileName(picture.Localpath), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        continue;
                    }
                    // Each missing picture becomes its own paragraph, appended after the existing
                    // text in picture-list order.
                    added = added + "<p><img src=\"" + GetContentPictureUrl(picture) + "\" /></p>";
                }
                if (added.Length > 0)
                {
                    content.Content = desc + added;
                    _commonTransDetailDao.UpdateSpItemContent(content);
                    changedItemIds.Add(item.Id);
                }
            }
            return changedItemIds;
        }

        public void ReplaceUploadedPicturesInContent(IList<int> itemIdList)
        {
            // Each id is handled separately, and items without content text or pictures are left
            // alone.
            foreach (int itemId in itemIdList)
            {
                Sp_itemContent content = _commonTransDetailDao.GetItemContent(itemId);
                IList<Sp_pictures> pictures = _transDetailResultDao.GetSpPictures(itemId);
                if (content == null || string.IsNullOrEmpty(content.Content) || pictures == null)
                {
                    continue;
                }
                string desc = content.Content;
                foreach (Sp_pictures picture in pictures)
                {
                    // Only pictures that have both a local path and a web address starting with
                    // http are swapped in.
                    if (string.IsNullOrEmpty(picture.Url) || string.IsNullOrEmpty(picture.Localpath) || !picture.Url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    desc = desc.Replace(GetLocalFileUrl(picture.Localpath), picture.Url).Replace(picture.Localpath, picture.Url);
                }
                // Content is saved only when a replacement took place.
                if (desc != content.Content)
                {
                    content.Content = desc;
                    _commonTransDetailDao.UpdateSpItemContent(content);
                }
            }
        }

        public IList<int> SellProPicReplaceMainPic(IList<int> itemIdList)
        {
            IList<int> changedItemIds = new List<int>();
            foreach (int itemId in itemIdList)
            {
                // Sale-property pictures are collected first and custom property value pictures
                // after them, each only once, so the first sale picture becomes the main photo.
                List<string> sellPictures = new List<string>();
                IList<Sp_property> properties = _commonTransDetailDao.GetItemProperties(itemId);
                if (properties != null)
                {
                    foreach (Sp_property property in properties)
                    {
                        if (property.Issellpro == 1 && !string.IsNullOrEmpty(property.PicUrl) && !sellPictures.Contains(property.PicUrl))
                        {
                            sellPictures.Add(property.PicUrl);
                        }
                    }
                }
                IList<Sp_customPropertyValue> customValues = _commonTransDetailDao.GetItemCustomPropertyValue(itemId);
                if (customValues != null)
                {
                    foreach (Sp_customPropertyValue customValue in customValues)
                    {
                        if (!string.IsNullOrEmpty(customValue.PicFile) && !sellPictures.Contains(customValue.PicFile))
                        {
                            sellPictures.Add(customValue.PicFile);
                        }
                    }
                }
                // Items with no such picture keep their existing pictures.
                if (sellPictures.Count <= 0)
                {
                    continue;
                }
                IList<Sp_pictures> oldPictures = _transDetailResultDao.GetSpPictures(itemId);
                // The shop id is copied from the first existing picture before those rows are
                // deleted, or set to 0 when there were none.
                int shopId = oldPictures != null && oldPictures.Count > 0 ? oldPictures[0].Shopid : 0;
                // All existing picture rows are removed before inserting, so the item's picture
                // set is replaced, not merged.
                _commonTransDetailDao.DeleteSpPicture(itemId);
                // At most five pictures are inserted, with Picindex 0 to 4 in collection order;
                // for example, seven distinct pictures keep only the first five.
                for (int i = 0; i < sellPictures.Count && i < 5; i++)
                {
                    _commonTransDetailDao.InsertSpPictures(new Sp_pictures() { Itemid = itemId, Shopid = shopId, Localpath = sellPictures[i], Picindex = i });
                }
                Sp_item item = _commonTransDetailDao.GetItem(itemId);
                if (item != null)
                {
                    // Photo is set to the same picture that was inserted at index 0.
                    item.Photo = sellPictures[0];
                    _commonTransDetailDao.UpdateSpItem(item);
                }
                changedItemIds.Add(itemId);
            }
            return changedItemIds;
        }

        public void DeleteTransferRecordAndItems(IList<int> targetItemIds)
        {
            // A null or empty list makes no DAO call.
            if (targetItemIds != null && targetItemIds.Count > 0)
            {
                _transDetailResultDao.DeleteFilterTransferRecordAndItems(targetItemIds);
            }
        }

        /// <summary>
        /// 图片在描述中的地址：已上传的用网络地址，本地图片用file:///地址
        /// </summary>
        private static string GetContentPictureUrl(Sp_pictures picture)
        {
            if (!string.IsNullOrEmpty(picture.Url) && picture.Url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                return picture.Url;
            }
            if (picture.Localpath.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                return picture.Localpath;
            }
            return GetLocalFileUrl(picture.Localpath);
        }

        /// <summary>
        /// 相对程序目录的本地图片路径(如 pic\TOOL\a.jpg)的file:///地址
        /// </summary>
        private static string GetLocalFileUrl(string localPath)
        {
            string fullPath = localPath.Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(fullPath))
            {
                fullPath = Path.Combine(AppConfig.CurrentDomainDirectory, fullPath);
            }
            return "file:///" + fullPath.TrimStart('/');
        }

        private static string GetFileName(string path)
        {
            // Takes the text after whichever comes later, the last backslash or the last slash.
            // With neither present, both indexes are -1, so the whole path is returned.
            return path.Substring(Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/')) + 1);
        }
    }
}
