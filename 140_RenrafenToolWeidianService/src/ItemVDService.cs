/*
 * Serves the Weidian item editing screens by forwarding item, picture, sale-property, property,
 * content, shop-sort and transfer-record calls to the injected IItemVDDao. Two methods do work of
 * their own. GetCategory asks the remote shop API for a shop's categories and turns any failure
 * into an empty list. UpdateSppictures fills in picture URLs from the pictures already stored for
 * the item and converts local images that are not yet under a pic folder, then hands the whole
 * list to the DAO.
 */
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.Weidian.IService;
using VdianSdk.Response.Category;
using VdianSdk.Request.Category;
using VdianSdk.Domain.Category;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;


namespace Renrafen.Tool.Weidian.Service
{
    public class ItemVDService : IItemVDService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor. Every data method below calls through it, so a null DAO
        /// fails at its first use.
        /// </summary>
        public IItemVDDao _itemVDDao;
        public ItemVDService(IItemVDDao itemVDDao)
        {
            _itemVDDao = itemVDDao;
        }

        /// <summary>
        /// Builds a version 1.0 category request and sends it through ToolServer.VDianItem for the
        /// given shop. Any exception, including a null response when Cates is read, is logged and
        /// becomes an empty list, so callers need not catch.
        /// </summary>
        public IList<VCate> GetCategory(int _shopId)
        {
            try
            {
                VGetCategorysRequest vGetCategorysRequest = new VGetCategorysRequest();
                vGetCategorysRequest.ApiVersion = "1.0"; // 定义接口版本
                int shop_id = 1; // 店铺ID
                shop_id = _shopId;
                VGetCategorysResponse VGetCategorysResponse = ToolServer.VDianItem.GetCatagorys(vGetCategorysRequest, shop_id);

                return VGetCategorysResponse.Cates;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex);
                return new List<VCate>();
            }
        }
        /// <summary>
        /// 商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            return _itemVDDao.GetSpItemList();
        }
        /// <summary>
        /// 获取商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpItem(int itemId)
        {
            return _itemVDDao.GetSpItem(itemId);
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<VDSp_pictures> GetSppicturesList(int itemId)
        {
            return _itemVDDao.GetSppicturesList(itemId);
        }

        /// <summary>
        /// 获取商品（销售属性）
        /// </summary>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            return _itemVDDao.GetSpsellPropertyList(itemId);
        }

        /// <summary>
        /// 更新商品
        /// </summary>
        /// <param name="spitem"></param>
        public void UpdateSpItem(Sp_item spitem)
        {
            _itemVDDao.UpdateSpItem(spitem);
        }
        /// <summary>
        /// 更新图片
        /// </summary>
        /// <param name="spPicList"></param>
        public void UpdateSppictures(IList<VDSp_pictures> spPicList, int itemId)
        {
            // Null or empty input returns before any lookup, so the stored pictures are left
            // untouched.
            if (spPicList == null || spPicList.Count <= 0)
            {
                return;
            }
            // Maps each stored local path to its first non-empty URL. Example: stored rows (a.jpg,
            // empty) then (a.jpg, u1) give a.jpg to u1, because empty URLs are skipped and a later
            // duplicate path never overwrites the first one kept.
            Dictionary<string, string> picLocalPath = new Dictionary<string, string>();
            IList<VDSp_pictures> allPicList = _itemVDDao.GetAllSppicturesList(itemId);
            if (allPicList != null && allPicList.Count > 0)
            {
                foreach (var p in allPicList)
                {
                    if (picLocalPath != null && !picLocalPath.ContainsKey(p.Localpath) && !string.IsNullOrEmpty(p.Url))
                    {
                        picLocalPath[p.Localpath] = p.Url;
                    }
                }
            }
            ImageOperator imageOperator = new ImageOperator();
            IList<VDSp_pictures> picList = new List<VDSp_pictures>();
            foreach (var item in spPicList)
            {
                // The lookup uses the picture's path as it arrived, before any conversion below.
                // Pictures with no stored URL keep whatever Url they came with.
                if (picLocalPath != null && picLocalPath.ContainsKey(item.Localpath))
                {
                    item.Url = picLocalPath[item.Localpath];
                }
                // A path that already contains a pic\ segment is taken as converted. Any other
                // path goes to ImageOperator.TransPicture with the item id, and the picture's
                // Localpath is replaced by what it returns.
                if (!item.Localpath.Contains(@"pic\"))
                {
                    item.Localpath = imageOperator.TransPicture(item.Localpath, "SNATCH2WEIDIAN", itemId.ToString(), TransPictureType.TRANSWEIDIANIMG, true);
                }
                picList.Add(item);
            }
            // Every incoming picture, in its original order, reaches the DAO together with the
            // item id, whether or not it was converted.
            _itemVDDao.UpdateSpPictures(picList, itemId);
        }
        /// <summary>
        /// 更新销售属性
        /// </summary>
        /// <param name="spsellProperty"></param>
        public void UpdateSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemVDDao.UpdateSpsellProperty(spsellProperty);
        }
        /// <summary>
        /// 删除销售属性
        /// </summary>
        /// <param name="spsellProperty"></param>
        public void DeleteSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemVDDao.DeleteSpsellProperty(spsellProperty);
        }
        /// <summary>
        /// 删除销售属性
        /// </summary>
        /// <param name="id"></param>
        public void DeleteSpsellProperty(int id)
        {
            _itemVDDao.DeleteSpsellProperty(id);
        }
        /// <summary>
        /// 插入销售属性
        /// </summary>
        /// <param name="spsellProperty"></param>
        public void InsertSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemVDDao.InsertSpsellProperty(spsellProperty);
        }

        /// <summary>
        /// 获取发布微店历史
        /// </summary>
        /// <returns></returns>
        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            return _itemVDDao.GetSptransferRecord(itemId);
        }
        /// <summary>
        /// 操作发布微店历史
        /// </summary>
        /// <param name="trans"></param>
        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            _itemVDDao.UpdateSptransferRecord(trans);
        }
        /// <summary>
        /// 清空发布历史表中微店信息
        /// </summary>
        public void ClearTransInfo()
        {
            _itemVDDao.ClearTransInfo();
        }

        public void InsertShopSort(Sp_shopSort shopSort)
        {
            _itemVDDao.InsertShopSort(shopSort);
        }

        public void DeleteShopSort()
        {
            _itemVDDao.DeleteShopSort();
        }

        public IList<Sp_shopSort> GetShopSortList()
        {
            return _itemVDDao.GetShopSortList();
        }

        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            return _itemVDDao.GetSpPropertyList(itemId);
        }

        /// <summary>
        /// Removes sale properties by item id. DeleteSpProInfoToItemId below does the same for
        /// ordinary properties.
        /// </summary>
        public void DeleteSpSellProInfoToItemId(int itemId)
        {
            _itemVDDao.DeleteSpSellProInfoToItemId(itemId);
        }

        public void DeleteSpProInfoToItemId(int itemId)
        {
            _itemVDDao.DeleteSpProInfoToItemId(itemId);
        }

        public void InsertSpProperty(Sp_property spProperty)
        {
            _itemVDDao.InsertSpProperty(spProperty);
        }

        public Sp_itemContent GetItemContent(int itemId)
        {
            return _itemVDDao.GetItemContent(itemId);
        }

        public void UpdateSpItemContent(Sp_itemContent spItemContent)
        {
            _itemVDDao.UpdateSpItemContent(spItemContent);
        }
    }
}
