/*
 * Reads and writes per-shop data through the Session inherited from BaseDao: shops, shop
 * categories, category links and picture categories. The three bulk Save methods share one sync
 * pattern: load every stored row of the shop, open a transaction, match each incoming item to a
 * stored row by a case-insensitive key plus Shopid, update matches under the stored Id, insert the
 * rest, then delete the stored rows nobody matched and commit. Any exception rolls the transaction
 * back, is logged and is rethrown. SaveShopSort adds a second pass that turns parent ids into
 * local Ids, while the MGJ methods insert or delete single categories without matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// 店铺数据操作类
    /// </summary>
    internal class ShopDataDao : BaseDao, IShopDataDao, global::App.ShopDao.IShopBaseDataDao
    {

        /// <summary>
        /// 获取所有店铺
        /// </summary>
        public IList<Sys_shop> GetShops()
        {
            // Returns only non-deleted shops of the user currently logged in.
            string where = "isDelete={0} and renrafenUserName={1}";
            object[] parameters = new object[]{0,CurrentLoginUser.UserName};
            return this.Session.GetEntityListByWhere<Sys_shop>(where, parameters);
        }

        /// <summary>
        /// 根据店铺id获取店铺对象
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        public Sys_shop GetShopById(int shopId)
        {
            // Fetches by key with no isDelete or user filter.
            return this.Session.GetEntityByKey<Sys_shop>(shopId);
        }

        /// <summary>
        /// 根据店铺ID获取该店铺下的所有类目
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            // Skips categories whose isDelete is not 0.
            string where = "isDelete={0} and shopId={1}";
            object[] parameters = new object[]{0,shopId};
            return this.Session.GetEntityListByWhere<Sys_shopSort>(where,parameters);
        }

        /// <summary>
        /// 根据店铺id和父类目的id查找子类目列表
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <param name="parentSortId">父类目的Id</param>
        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId)
        {
            // Returns direct children only; parentId is the column that ReSetParentShopSort fills
            // with the parent's local Id, or with 0 for a top category.
            string where = "isDelete={0} and shopId={1} and parentId={2}";
            object[] parameters = new object[]{0,shopId,parentSortId};
            return this.Session.GetEntityListByWhere<Sys_shopSort>(where, parameters);
        }

        /// <summary>
        /// 根据类目ID获取类目对象
        /// </summary>
        /// <param name="shopSortId">类目ID</param>
        public Sys_shopSort GetShopSortById(int shopSortId)
        {
            return this.Session.GetEntityByKey<Sys_shopSort>(shopSortId);
        }

        /// <summary>
        /// 根据店铺ID获取店铺类目设置
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            // No isDelete filter is applied here, unlike the category queries.
            string where = "shopId={0}";
            object[] parameters = new object[] { shopId };
            return this.Session.GetEntityListByWhere<Sys_shopShip>(where, parameters);
        }

        /// <summary>
        /// 根据类目关联ID获取店铺类目设置
        /// </summary>
        /// <param name="shopShipId">类目关联ID</param>
        public Sys_shopShip GetShopShipById(int shopShipId)
        {
            return this.Session.GetEntityByKey<Sys_shopShip>(shopShipId);
        }

        /// <summary>
        /// 获取单个图片分类
        /// </summary>
        /// <param name="pictureCategoryId">图片分类id</param>
        public Sys_pictureCategory GetPictureCategory(int pictureCategoryId)
        {
            return this.Session.GetEntityByKey<Sys_pictureCategory>(pictureCategoryId);
        }

        /// <summary>
        /// 获取图片分类列表（根据店铺id）
        /// </summary>
        /// <param name="shopId">店铺id</param>
        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            // Returns every picture category of the shop; no delete filter is applied.
            string where = "shopId={0}";
            object[] parameters = new object[] { shopId };
            return this.Session.GetEntityListByWhere<Sys_pictureCategory>(where, parameters);
        }

        /// <summary>
        /// 更新当前的用户的商铺
        /// </summary>
        /// <param name="shop">商铺实体</param>
        public void InsertOrUpdateShop(Sys_shop shop)
        {
            // A null shop is ignored; otherwise the key decides between insert and update.
            if (shop == null)
            {
                return;
            }
            this.Session.InsertOrUpdateByKey<Sys_shop>(shop);
        }



        /// <summary>
        /// 保存图片分类信息
        /// </summary>
        /// <param name="listPicDirectory">图片分类信息</param>
        /// <param name="shopId">当前店铺id</param>
        public void SavePictureCategory(IList<Sys_pictureCategory> listPicDirectory, int shopId)
        {
            // A null list changes nothing, but an empty list still runs the delete step and so
            // removes every stored category of the shop.
            if (listPicDirectory == null) return;
            Session session = this.Session;
            string where = "Shopid={0}";
            object[] parameters = new object[] { shopId };
            // Read before the transaction opens. Matched rows are taken out of this list, so
            // whatever remains is what must be deleted.
            IList<Sys_pictureCategory> oldList = session.GetEntityListByWhere<Sys_pictureCategory>(where, parameters);
            Sys_pictureCategory directory = null;
            try
            {
                session.BeginTransaction();
                if (listPicDirectory.Count > 0)
                {
                    for (int j = 0; j < listPicDirectory.Count; j++)
                    {
                        // Matching compares Categoryid ignoring case, together with the incoming
                        // item's Shopid as received, before it is overwritten below. Items must
                        // therefore already carry this shopId to match a stored row; otherwise
                        // they are inserted and the stored row is deleted.
                        directory = GetOldPictureCategory(oldList, listPicDirectory[j]);
                        if (directory == null)
                        {
                            listPicDirectory[j].Modifytime = DateTime.Now;
                            listPicDirectory[j].Shopid = shopId;
                            session.Insert(listPicDirectory[j]);
                        }
                        else
                        {
                            // Copying the stored Id makes UpdateByKey overwrite that row instead
                            // of adding a new one.
                            listPicDirectory[j].Id = directory.Id;
                            listPicDirectory[j].Shopid = shopId;
                            listPicDirectory[j].Modifytime = DateTime.Now;
                            session.UpdateByKey<Sys_pictureCategory>(listPicDirectory[j]);
                            // Removing the match keeps the row out of the delete step and stops a
                            // later item with the same Categoryid from matching it again, so such
                            // an item is inserted.
                            oldList.Remove(directory);
                        }
                    }
                }
                // Collects the Ids of rows left unmatched for the delete; for example, stored rows
                // 3, 5 and 8 with only 5 matched leave 3 and 8 to be deleted.
                string delMess = Sys_pictureCategory.ConnectValuesWithChar(oldList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(delMess))
                {
                    where = "id in (" + delMess + ")";
                    session.DeleteByWhere<Sys_pictureCategory>(where, null);
                }
                session.Commit();
            }
            catch (Exception e)
            {
                // Rollback undoes the inserts, updates and delete together before the exception is
                // logged and rethrown.
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 保存http://open.taobao.com可获取交易信息的自定义接口类实体
        /// </summary>
        /// <param name="listShopShip">已经关联的交易接口信息</param>
        /// <param name="shopId">当前店铺id</param>
        public void SaveShopShip(IList<Sys_shopShip> listShopShip, int shopId)
        {
            // Follows the same sync pattern as SavePictureCategory, keyed on Keys: a null list
            // does nothing and an empty list deletes every stored link of the shop.
            if (listShopShip == null) return;
            Session session = this.Session;
            string where = "Shopid={0}";
            object[] parameters = new object[] { shopId };
            IList<Sys_shopShip> oldList = session.GetEntityListByWhere<Sys_shopShip>(where, parameters);
            Sys_shopShip directory = null;
            try
            {
                session.BeginTransaction();
                if (listShopShip.Count > 0)
                {
                    for (int j = 0; j < listShopShip.Count; j++)
                    {
                        // Compares Keys ignoring case, together with the incoming Shopid as it
                        // arrives, before Shopid is set to shopId.
                        directory = GetOldShopShip(oldList, listShopShip[j]);
                        if (directory == null)
                        {
                            // New links get both Crtdate and Modifydate; the update path below
                            // sets only Modifydate.
                            listShopShip[j].Crtdate = DateTime.Now;
                            listShopShip[j].Modifydate = DateTime.Now;
                            listShopShip[j].Shopid = shopId;
                            session.Insert(listShopShip[j]);
                        }
                        else
                        {
                            listShopShip[j].Id = directory.Id;
                            listShopShip[j].Shopid = shopId;
                            listShopShip[j].Modifydate = DateTime.Now;
                            session.UpdateByKey<Sys_shopShip>(listShopShip[j]);
                            oldList.Remove(directory);
                        }
                    }
                }
                string delMess = Sys_shopShip.ConnectValuesWithChar(oldList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(delMess))
                {
                    where = "id in (" + delMess + ")";
                    session.DeleteByWhere<Sys_shopShip>(where, null);
                }
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
        }

		/// <summary>
        /// 保存淘宝、天猫、拍拍店铺类目
        /// </summary>
        /// <param name="listShopSort">要保存的类目信息</param>
		public void SaveShopSort(IList<Sys_shopSort> listShopSort, int shopId)
		{
			// Null does nothing, while an empty list deletes every stored category of the shop,
			// soft-deleted ones included, because the load below has no isDelete filter.
			if(listShopSort==null)
				return ;
            Session session = this.Session;
            string where = "Shopid={0}";
            object[] parameters = new object[] { shopId };
            // Loaded without an isDelete filter, so a soft-deleted category can be matched and
            // revived below.
            IList<Sys_shopSort> oldList = session.GetEntityListByWhere<Sys_shopSort>(where, parameters);
            Sys_shopSort oldSort = null;
            try
            {
                session.BeginTransaction();
                if (listShopSort.Count > 0)
                {
                    for (int index = 0; index < listShopSort.Count; index++)
                    {
                        // Matches on Apikey ignoring case, the same value that parent ids are
                        // compared against in GetParentShopSort; the incoming Shopid must already
                        // equal shopId for a match.
                        oldSort = GetOldShopSort(oldList, listShopSort[index]);
                        if (oldSort == null)
                        {
                            listShopSort[index].Crtdate = DateTime.Now;
                            listShopSort[index].Modifydate = DateTime.Now;
                            listShopSort[index].Shopid = shopId;
                            // The entity returned by the session replaces the list entry, so
                            // ReSetParentShopSort later works with what was stored, including its
                            // Id.
                            listShopSort[index] = session.Insert(listShopSort[index]);
                        }
                        else
                        {
                            listShopSort[index].Id = oldSort.Id;
                            listShopSort[index].Shopid = shopId;
                            listShopSort[index].Modifydate = DateTime.Now;
                            // Setting Isdelete to 0 brings back a category that had been
                            // soft-deleted.
                            listShopSort[index].Isdelete = 0;
                            listShopSort[index] = session.UpdateByKey<Sys_shopSort>(listShopSort[index]);
                            oldList.Remove(oldSort);
                        }
                    }
                }
                // Runs only after every category has been inserted or updated, so each parent
                // already has its local Id when children are linked; this pass issues a second
                // update for every category.
                ReSetParentShopSort(listShopSort, session);
                string delMess = Sys_shopSort.ConnectValuesWithChar(oldList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(delMess))
                {
                    where = "id in (" + delMess + ")";
                    session.DeleteByWhere<Sys_shopSort>(where, null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
		}

        /// <summary>
        /// 保存蘑菇街的类目
        /// </summary>
        /// <param name="sysShopSort"></param>
        /// <returns></returns>
        public Sys_shopSort SaveMGJShopSortByShopSort(Sys_shopSort sysShopSort)
        {
            Session session = this.Session;
            Sys_shopSort returnObj = null;
            // Returns null without writing when the category or its Apikey is missing. Otherwise
            // it inserts with both timestamps and returns the stored entity, with no check for an
            // existing row with the same Apikey.
            if (sysShopSort == null || string.IsNullOrEmpty(sysShopSort.Apikey))
            {
                return returnObj;
            }
            sysShopSort.Crtdate = DateTime.Now;
            sysShopSort.Modifydate = DateTime.Now;
            return session.Insert(sysShopSort);
        }

        /// <summary>
        /// 根据蘑菇街的店铺ID删除该店的所有类目
        /// </summary>
        /// <param name="shopId"></param>
        public void DeleteMGJShopSortByShopId(int shopId)
        {
            Session session = this.Session;
            // Deletes every category row of the shop whatever its isDelete value, outside any
            // transaction.
            session.DeleteByWhere<Sys_shopSort>("shopId={0}", new object[] { shopId });
        }

        /// <summary>
        /// 得到需要保存的图片分类对象
        /// </summary>
        /// <param name="oldDirectoryList">已经保存的图片分类</param>
        /// <param name="newDirectory">需要保存的信息</param>
        private Sys_pictureCategory GetOldPictureCategory(IList<Sys_pictureCategory> oldDirectoryList, Sys_pictureCategory newDirectory)
        {
            // A null or empty stored list, or a null item, means no match. Otherwise the first
            // stored row with the same Categoryid, ignoring case, and the same Shopid wins; two
            // null Categoryid values compare equal and so also match.
            if (oldDirectoryList == null || oldDirectoryList.Count <= 0 || newDirectory == null)
            {
                return null;
            }
            for (int index = 0; index < oldDirectoryList.Count; index++)
            {
                if (string.Compare(oldDirectoryList[index].Categoryid, newDirectory.Categoryid, true) == 0 && oldDirectoryList[index].Shopid == newDirectory.Shopid)
                {
                    return oldDirectoryList[index];
                }
            }
            return null;
        }

        /// <summary>
        /// 得到需要保存的店铺类目关联对象
        /// </summary>
        /// <param name="oldShipList">已经保存的店铺类目关联对象</param>
        /// <param name="newShip">需要保存的关联对象</param>
        private Sys_shopShip GetOldShopShip(IList<Sys_shopShip> oldShipList, Sys_shopShip newShip)
        {
            // Performs the same linear first-match scan as GetOldPictureCategory, keyed on Keys.
            if (oldShipList == null || oldShipList.Count <= 0 || newShip == null)
            {
                return null;
            }
            for (int index = 0; index < oldShipList.Count; index++)
            {
                if (string.Compare(oldShipList[index].Keys, newShip.Keys, true) == 0 && oldShipList[index].Shopid == newShip.Shopid)
                {
                    return oldShipList[index];
                }
            }
            return null;
        }

        /// <summary>
        /// 得到已经保存在本系统中的淘宝店铺类目
        /// </summary>
        /// <param name="oldShopSortList">数据库中已经保存的类目</param>
        /// <param name="newSort">将要保存的类目</param>
        private Sys_shopSort GetOldShopSort(IList<Sys_shopSort> oldShopSortList, Sys_shopSort newSort)
        {
            // Performs the same scan keyed on Apikey; a null Apikey matches another null Apikey.
            if (oldShopSortList == null || oldShopSortList.Count <= 0 || newSort == null)
            {
                return null;
            }
            for (int index = 0; index < oldShopSortList.Count; index++)
            {
                if (string.Compare(oldShopSortList[index].Apikey, newSort.Apikey, true) == 0 && oldShopSortList[index].Shopid == newSort.Shopid)
                {
                    return oldShopSortList[index];
                }
            }
            return null;
        }

        /// <summary>
        /// 根据父id找到父类目的数据库对象信息
        /// </summary>
        /// <param name="shopSortList">数据库中已经保存的类目</param>
        /// <param name="parentIdInShop">类目父id</param>
        private Sys_shopSort GetParentShopSort(IList<Sys_shopSort> shopSortList, int parentIdInShop)
        {
            // A parentIdInShop of zero or less means a top category and returns null without
            // scanning.
            if (shopSortList == null || shopSortList.Count <= 0 || parentIdInShop <= 0)
            {
                return null;
            }
            for (int j = 0; j < shopSortList.Count; j++)
            {
                // Turns the numeric parent id into text and compares it with Apikey ignoring case;
                // for example, Parentid 1024 finds the entry whose Apikey is "1024".
                if (string.Compare(shopSortList[j].Apikey, parentIdInShop.ToString(), true) == 0)
                {
                    return shopSortList[j];
                }
            }
            return null;
        }

        /// <summary>
        /// 重新保存父类目的信息
        /// </summary>
        /// <param name="shopSortList">将要保存的类目列表信息</param>
        /// <param name="session"></param>
        private void ReSetParentShopSort(IList<Sys_shopSort> shopSortList, Session session)
        {
            if (shopSortList == null || shopSortList.Count <= 0)
            {
                return;
            }
            Sys_shopSort parentSort = null;
            for (int i = 0; i < shopSortList.Count; i++)
            {
                // The lookup searches the list being saved by Apikey, so a parent must arrive in
                // the same call. Overwriting Parentid below does not disturb later lookups,
                // because they compare Apikey rather than Parentid.
                parentSort = GetParentShopSort(shopSortList, shopSortList[i].Parentid);
                if (parentSort == null)
                {
                    // With no parent in the list, the category becomes a root: empty Path and
                    // Parent, Parentid 0 and level 1.
                    shopSortList[i].Path = "";
                    shopSortList[i].Parent = "";
                    shopSortList[i].Parentid = 0;
                    shopSortList[i].Sortlevels = 1;
                }
                else
                {
                    // With a parent found, the category becomes level 2 under it; for example, a
                    // parent named Shoes with local Id 7 gives Path and Parent "Shoes" and
                    // Parentid 7. Levels never go beyond 2, so a deeper category is also stored as
                    // level 2, with only its direct parent's name in Path.
                    shopSortList[i].Path = parentSort.Sortname;
                    shopSortList[i].Parent = parentSort.Sortname;
                    shopSortList[i].Parentid = parentSort.Id;
                    shopSortList[i].Sortlevels = 2;
                }
                // Written inside the caller's transaction, so a failure here rolls back the whole
                // save.
                session.UpdateByKey<Sys_shopSort>(shopSortList[i]);
            }
        }

        /// <summary>
        /// 根据蘑菇街小店的店铺ID删除该店的所有类目
        /// </summary>
        /// <param name="shopId"></param>
        public void DeleteMGJXDShopSortByShopId(int shopId)
        {
            // Works like DeleteMGJShopSortByShopId: every category row with this shopId is
            // deleted, outside any transaction.
            Session session = this.Session;
            session.DeleteByWhere<Sys_shopSort>("shopId={0}", new object[] { shopId });
        }

        /// <summary>
        /// 保存蘑菇街小店的类目
        /// </summary>
        /// <param name="sysShopSort"></param>
        /// <returns></returns>
        public Sys_shopSort SaveMGJXDShopSortByShopSort(Sys_shopSort sysShopSort)
        {
            Session session = this.Session;
            Sys_shopSort returnObj = null;
            // Follows the same rules as SaveMGJShopSortByShopSort: a null category or a missing
            // Apikey returns null, otherwise it is a plain insert with both timestamps.
            if (sysShopSort == null || string.IsNullOrEmpty(sysShopSort.Apikey))
            {
                return returnObj;
            }
            sysShopSort.Crtdate = DateTime.Now;
            sysShopSort.Modifydate = DateTime.Now;
            return session.Insert(sysShopSort);
        }
    }
}
