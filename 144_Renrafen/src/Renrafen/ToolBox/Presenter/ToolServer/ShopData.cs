/*
 * Serves shop data to the tool server. Stored shops, shop categories, shipping entries and picture
 * categories come from the injected shop data service, while adding and editing shops and choosing
 * bound categories are handed to presenters obtained from ObjectGetter. The category-selection
 * presenter is fetched once and kept in a field; the shop-settings presenter is fetched afresh in
 * each method that needs it. The remaining logic filters shops by system id, either returning
 * Sys_shop entities or wrapping each shop's name, id text and system image in a BeanWithImg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Business.Presenter.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;
using System.Drawing;
using DevExpress.XtraEditors;
namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class ShopData : IShopData
    {
        private IShopDataService _shopDataService = null;
        /// <summary>
        /// Stays null until SelectShopSortsPresenter is first read, then holds the presenter for
        /// the life of this object.
        /// </summary>
        private ISelectShopSortsPresenter _selectShopSortsPresenter = null;
        public ShopData(IShopDataService shopDataService)
        {
            _shopDataService = shopDataService;
        }
        private ISelectShopSortsPresenter SelectShopSortsPresenter
        {
            get
            {
                // ObjectGetter is asked only on the first access; later calls reuse the stored
                // presenter.
                if (_selectShopSortsPresenter == null)
                {
                    _selectShopSortsPresenter = ObjectGetter.GetPresenter<ISelectShopSortsPresenter>();
                }
                return _selectShopSortsPresenter;
            }
        }
        /// <summary>
        /// 编辑网店
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <param name="editReason">提示信息</param>
        public void EditShop(int shopId, string editReason)
        {
            // XtraMessageBox.Show blocks until dismissed, so the reason is shown first under the
            // title 网店配置错误, and the shop's settings view opens only after the user closes the box.
            XtraMessageBox.Show(editReason, "网店配置错误");
            IShopSetPresenter presenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            presenter.OnViewShop(shopId);
        }
        /// <summary>
        /// 添加新网店
        /// </summary>
        /// <returns>操作是否成功</returns>
        public bool AddNewShop()
        {
            // A settings presenter is requested on every call; the bool is that presenter's own
            // result.
            IShopSetPresenter presenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            return presenter.AddNewShop();
        }
        /// <summary>
        /// 选择绑定的分类
        /// </summary>
        /// <param name="shopId">商户编码</param>
        ///  <param name="defaultShopIds">推荐项</param>
        /// <returns>绑定的商品分类Id</returns>
        public IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds)
        {
            return SelectShopSortsPresenter.SelectShopSorts(shopId, defaultShopIds);
        }
        /// <summary>
        /// 获取网店集合
        /// </summary>
        /// <returns>网店集合</returns>
        public IList<Sys_shop> GetShops()
        {
            return _shopDataService.GetShops();
        }
        /// <summary>
        ///  获取网店 
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <returns>网店对象</returns> 
        public Sys_shop GetShopById(int shopId)
        {
            return _shopDataService.GetShopById(shopId);
        }
        /// <summary>
        /// 获取网店分类集合
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <returns>网店分类集合</returns>
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            return _shopDataService.GetShopSortsByShopId(shopId);
        }
        /// <summary>
        /// 获取网店分类集合
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <param name="parentSortId">父分类Id</param>
        /// <returns>网店分类集合</returns>
        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId)
        {
            return _shopDataService.GetShopSortsByParentId(shopId, parentSortId);
        }
        /// <summary>
        ///  获取网店分类 
        /// </summary>
        /// <param name="shopSortId">网店分类Id</param>
        /// <returns>网店分类对象</returns>
        public Sys_shopSort GetShopSortById(int shopSortId)
        {
            return _shopDataService.GetShopSortById(shopSortId);
        }
        /// <summary>
        /// 获取运费集合
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <returns></returns>
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            return _shopDataService.GetShopShipsByShopId(shopId);
        }

        ///<summary>
        /// 获取运费
        /// </summary>
        ///<param name="shopShipId">运费Id</param>
        /// <returns>运费对象</returns>
        /// 
        public Sys_shopShip GetShopShipById(int shopShipId)
        {
            return _shopDataService.GetShopShipById(shopShipId);
        }

        public Sys_pictureCategory GetPictureCategory(int pictureCategoryId)
        {
            return _shopDataService.GetPictureCategory(pictureCategoryId);
        }

        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            return _shopDataService.GetPictureCategoryList(shopId);
        }

        public IList<BeanWithImg> GetShopBeanImgs()
        {
            // Builds one entry per stored shop with no filtering, passing the shop name, its id as
            // a string, and the image GetSysImg gives for its Sysid, in that order.
            IList<BeanWithImg> imgList = new List<Renrafen.CommonUtil.BeanWithImg>();
            IList<Sys_shop> shopList = _shopDataService.GetShops();
            BeanWithImg beanWithImg = null;
            Image img = null;
            // Count is read without a null check, so the service must return a list, even an empty
            // one, when there are no shops.
            for (int i = 0; i < shopList.Count; i++)
            {
                img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shopList[i].Sysid);
                beanWithImg = new Renrafen.CommonUtil.BeanWithImg(shopList[i].Name, shopList[i].Id.ToString(), img);
                imgList.Add(beanWithImg);
            }
            return imgList;
        }

        public bool AddNewShopBySys(int[] sysIds)
        {
            IShopSetPresenter presenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            return presenter.AddNewShopBySys(sysIds);
        }

        public IList<Sys_shop> GetShopsBySys(int[] sysIds)
        {
            IList<Sys_shop> shopList = _shopDataService.GetShops();
            // With no filter, an empty filter or no shops, the full list from the service is
            // returned untouched.
            if (sysIds == null || sysIds.Length <= 0 || shopList.Count <= 0)
            {
                return shopList;
            }
            // The dictionary serves as a set of wanted system ids. Assigning by indexer instead of
            // Add means duplicate ids in sysIds do not throw.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            for (int i = 0; i < sysIds.Length; i++)
            {
                dic[sysIds[i]] = sysIds[i];
            }
            for (int i = 0; i < shopList.Count; i++)
            {
                if (!dic.ContainsKey(shopList[i].Sysid))
                {
                    // Removes from the very list the service returned, so that list must accept
                    // removals.
                    shopList.Remove(shopList[i]);
                    // Steps back so the element that shifted into slot i is checked next. Example:
                    // Sysids [1,2,3] with filter {1,3}: at i=1 shop 2 is removed, i drops to 0,
                    // then the loop moves to 1 and checks shop 3.
                    i--;
                }
            }
            return shopList;
        }

        public IList<BeanWithImg> GetShopBeanImgsBySys(int[] sysIds)
        {
            // Unlike GetShopsBySys, a null or empty filter just leaves the dictionary empty, and
            // an empty dictionary lets every shop through.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            if (sysIds != null && sysIds.Length > 0)
            {
                for (int i = 0; i < sysIds.Length; i++)
                {
                    dic[sysIds[i]] = sysIds[i];
                }
            }
            IList<BeanWithImg> imgList = new List<BeanWithImg>();
            IList<Sys_shop> shopList = _shopDataService.GetShops();
            BeanWithImg beanWithImg = null;
            Image img = null;
            for (int i = 0; i < shopList.Count; i++)
            {
                // Shops whose system id is outside a non-empty filter are skipped, except for the
                // case handled just below.
                if (dic.Count > 0 && !dic.ContainsKey(shopList[i].Sysid))
                {
                    // When 99 is in the filter, a shop with Sysid 1 is still listed if its
                    // Awssecret contains a comma; Awssecret must not be null here. Example: with
                    // filter {99}, a Sysid 1 shop with Awssecret "a,b" is listed, but one with
                    // "ab" is not.
                    if (dic.ContainsKey(99) && shopList[i].Sysid == 1)
                    {
                        if (shopList[i].Awssecret.Contains(","))
                        {
                            img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shopList[i].Sysid);
                            beanWithImg = new Renrafen.CommonUtil.BeanWithImg(shopList[i].Name, shopList[i].Id.ToString(), img);
                            imgList.Add(beanWithImg);
                        }
                    }
                    // Skips the general add below, so a Sysid 1 shop let in by the 99 rule is
                    // added once, not twice. If 1 itself is in the filter, this branch is never
                    // entered.
                    continue;
                }
                img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shopList[i].Sysid);
                beanWithImg = new Renrafen.CommonUtil.BeanWithImg(shopList[i].Name, shopList[i].Id.ToString(), img);
                imgList.Add(beanWithImg);
            }
            return imgList;
        }

        public void RefreshShopBaseData(int shopId)
        {
            // Returns nothing; a failed refresh shows only as an exception from the service.
            _shopDataService.RefreshShopBaseData(shopId);
        }

        public bool LoginShop(int shopId)
        {
            // The bool is the service's login result for that shop, returned unchanged.
            return _shopDataService.LoginShop(shopId);
        }

        public bool ItemIsExistInShop(int shopId, string itemName, string itemCustomCode)
        {
            // Checks by shop, item name and custom code; AddItemWhichUplaodedToCache below takes
            // the same triple.
            return _shopDataService.ItemIsExistInShop(shopId, itemName, itemCustomCode);
        }
        public void AddItemWhichUplaodedToCache(int shopId, string itemName, string itemCustomCode)
        {
            // Method name spelled as declared; all three values go to the service unchanged.
            _shopDataService.AddItemWhichUplaodedToCache(shopId, itemName, itemCustomCode);
        }
        /// <summary>
        /// 刷新商户运费
        /// </summary>
        /// <param name="shopId">商户Id</param>
        public void RefreshShopShip(int shopId)
        {
            // Each refresh method forwards only the shop id and returns nothing.
            _shopDataService.RefreshShopShip(shopId);
        }
        /// <summary>
        /// 刷新商户分类
        /// </summary>
        /// <param name="shopId">商户Id</param>
        public void RefreshShopSort(int shopId)
        {
            _shopDataService.RefreshShopSort(shopId);
        }
        /// <summary>
        /// 刷新商户图片
        /// </summary>
        /// <param name="shopId">商户Id</param>
        public void RefreshPictureCategory(int shopId)
        {
            _shopDataService.RefreshPictureCategory(shopId);
        }
    }
}
