/*
 * Serves item, sell-property, region, shipping and shop-sort data. Most methods pass straight
 * through to the injected IDataSetDao. The refresh methods and the picture-category lookup go to
 * the shared ToolServer.ShopData instead. GetPicCategoryInfo turns the shop's flat category list
 * into an ordered, indented list by walking it depth-first from the root parent id "0".
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class DataSetService:CommonBaseService,IDataSetService
    {
        public IDataSetDao _dataSetDao;

        public DataSetService(IDataSetDao dataSetDao)
        {
            _dataSetDao = dataSetDao;
            // Registering the DAO lets a ToolCode set on this service reach it.
            RegisterDao(_dataSetDao);
        }

        public IList<NewUploadSpItem> GetSpItemList()
        {
            return _dataSetDao.GetSpItemList();
        }

        public void UpdateSpItemList(IList<NewUploadSpItem> spItemList)
        {
            _dataSetDao.UpdateSpItemList(spItemList);
        }

        public void UpdateSpItemListAndSellProList(IList<NewUploadSpItem> spItemList, IList<Sp_sellProperty> spSellProList)
        {
            _dataSetDao.UpdateSpItemListAndSellProList(spItemList, spSellProList);
        }

        public DataTable GetProvinceDt(int parentId, int sysId)
        {
            return _dataSetDao.GetProvinceDt(parentId, sysId);
        }

        public DataTable GetCityDt(string parentCode, int sysId)
        {
            return _dataSetDao.GetCityDt(parentCode, sysId);
        }

        public IList<Sys_shopShip> OnGetShipTpl(int shopId)
        {
            return _dataSetDao.OnGetShipTpl(shopId);
        }

        public DataTable GetShopSorts(int shopId)
        {
            return _dataSetDao.GetShopSorts(shopId);
        }

        public PicSpaceInfoViewEntity GetPicCategoryInfo(int shopId)
        {
            return GetTaobaoSpaceInfo(shopId);
        }

        /// <summary>
        /// The result always starts with the default category, whose id is "0", plus fixed intro
        /// text. A shopId of zero or less, an unknown shop, or an empty category list returns only
        /// that. Otherwise the shop's categories follow in tree order.
        /// </summary>
        private PicSpaceInfoViewEntity GetTaobaoSpaceInfo(int shopId)
        {
            PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
            viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace;
            viewEntity.PicCategories = new List<Bean>();
            viewEntity.PicCategories.Add(new Bean("默认分类", "0"));
            viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到淘宝图片空间中,同时把图片链接地址替换成淘宝图片空间地址。";
            viewEntity.CanBuyNewSpace = "";
            viewEntity.SpaceUsedInfo = "";

            if (shopId <= 0)
            {
                return viewEntity;
            }
            var shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop != null)
            {
                var listCat = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetPictureCategoryList(shopId);
                if (listCat != null && listCat.Count > 0)
                {
                    SetPicSpaceInfo(viewEntity, listCat, "0", 1);
                }
               
            }
            
            return viewEntity;
        }

        /// <summary>
        /// Builds the marker for a nested category. A levels value of 1 or less gives "└", and each
        /// level above 1 adds three spaces in front. So levels 2 gives "   └" and levels 3 gives "
        /// └".
        /// </summary>
        private string GetLevelsChar(int levels)
        {
            if (levels - 1 <= 0)
            {
                return "└";
            }
            else if (levels == 1)
            {
                return " " + GetLevelsChar(levels-1);
            }

            return "   " + GetLevelsChar(levels-1);
        }

        /// <summary>
        /// Appends the children of categoryParentId in pre-order: each child is added, then its
        /// whole subtree, before the next sibling. Top-level children (parent "0") get no marker,
        /// and deeper ones get GetLevelsChar(levels). Example: A (id "5", parent "0") with child B
        /// (parent "5") yields "A" and then "   └B", because B is added in the call made with
        /// levels 2.
        /// </summary>
        private void SetPicSpaceInfo(PicSpaceInfoViewEntity viewEntity, IList<Sys_pictureCategory> listCat, string categoryParentId, int levels)
        {
            if (viewEntity == null || viewEntity.PicCategories == null)
            {
                return;
            }

            IList<Sys_pictureCategory> listChild= GetChildCatByParentCatId(listCat, categoryParentId);
            for (int i = 0; i < listChild.Count; i++)
            {
                if (categoryParentId == "0")
                {
                    viewEntity.PicCategories.Add(new Bean(listChild[i].Categoryname, listChild[i].Categoryid));
                }
                else
                {
                    viewEntity.PicCategories.Add(new Bean(GetLevelsChar(levels) + listChild[i].Categoryname, listChild[i].Categoryid));
                }

                SetPicSpaceInfo(viewEntity, listCat, listChild[i].Categoryid, levels + 1);
            }
        }

        /// <summary>
        /// Linear scan that keeps the source order and compares parent ids as exact strings. The
        /// walk calls it once for the root and once per category, so n categories cost about n²
        /// comparisons. Null or empty input gives an empty list.
        /// </summary>
        private IList<Sys_pictureCategory> GetChildCatByParentCatId(IList<Sys_pictureCategory> listCat, string categoryParentId)
        {
            IList<Sys_pictureCategory> listChild = new List<Sys_pictureCategory>();
            if (listCat == null || listCat.Count <= 0)
            {
                return listChild;
            }
            for (int i = 0; i < listCat.Count; i++)
            {
                if (listCat[i].Categoryparentid == categoryParentId)
                {
                    listChild.Add(listCat[i]);
                }
            }
            return listChild;
        }

        /// <summary>
        /// The three refresh methods pass the shop id to ShopData and do not use the DAO.
        /// </summary>
        public void RefreshShopTmp(int shopId)
        {
            Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshShopShip(shopId);
        }

        public void RefreshShopShopSort(int shopId)
        {
            Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshShopSort(shopId);
        }

        public void RefreshPicSpace(int shopId)
        {
            Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshPictureCategory(shopId);
        }

        public Sp_sysSort GetSpSysSort(int itemId)
        {
            return _dataSetDao.GetSpSysSort(itemId);
        }

        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            return _dataSetDao.GetSellPropertyList(itemId);
        }

        public void UpdateSellPropertyList(IList<Sp_sellProperty> sellPropertyList)
        {
            _dataSetDao.UpdateSellPropertyList(sellPropertyList);
        }

        public void DeleteItem(int itemId)
        {
            _dataSetDao.DeleteItem(itemId);
        }
    }
}
