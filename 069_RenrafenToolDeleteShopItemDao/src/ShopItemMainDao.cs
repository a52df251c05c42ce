/*
 * Reads and writes shop item rows and per-user operation-step records through the Session
 * inherited from BaseDao. Every read of that property builds a new Session. Methods that need
 * several calls on one Session, such as ClearAllStep with its begin, delete, commit and rollback,
 * hold it in a local. The main path is UpdateSpItemList, which matches remote items to stored
 * items by online key. It updates matches that changed or were soft-deleted, inserts unmatched
 * remote items, and physically deletes stored items left unmatched. EqualSpItemForField decides
 * whether a match has changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.DataUtil;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.Tool.DeleteShopItem.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.DeleteShopItem.Dao
{
    public class ShopItemMainDao : BaseDao, IShopItemMainDao, IDaoBase
    {
        #region IShopItemMainDao 成员

        public void SaveShopItem(Shop_item shopItem)
        {
            Session.Insert<Shop_item>(shopItem);
        }

        public Sys_shop GetSysShopById(int shopId)
        {
            Session session = this.Session;
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Shop_item GetShopItemByOnlineKey(int shopId, string onlinekey)
        {
            return Session.GetFristEntityByWhere<Shop_item>("shopId={0} and onlineKey={1}", shopId, onlinekey);
        }

        public void DeleteShopItemByOnlinekey(int shopId, string onlinekey)
        {
            // Removes every row with this shop id and online key, so duplicate rows for one key
            // all go.
            Session.DeleteByWhere<Shop_item>("shopId={0} and onlineKey={1}", shopId, onlinekey);
        }

        public Sys_sysSort GetSysSysSortByKeys(string keys, int sysId)
        {
            return Session.GetFristEntityByWhere<Sys_sysSort>("keys={0} and sysId={1}",keys,sysId);
        }

        public void UpdateShopItemByItem(Shop_item shopItem)
        {
            Session.UpdateByKey<Shop_item>(shopItem);
        }
        #endregion
        /// <summary>
        /// 通过shopId获取本地商品(包含已删除)
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="fieldNames"></param>
        /// <returns></returns>
        public IList<Shop_item> GetSpItemListByShopIdContainsDel(int shopId, String[] fieldNames)
        {
            return this.Session.GetEntityListByWhere<Shop_item>("shopid={0}", new object[] { shopId }, fieldNames, true);
        }

        /// <summary>
        /// 通过shopId，商品状态，商品编码，商品名称获取本地商品
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="state"></param>
        /// <param name="itemCode"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public IList<Shop_item> GetShopItemLstByShopIdCItemName(int shopId, int state, string itemCode, string itemName)
        {
            Session session = this.Session;
            IList<Shop_item> l1 = null;
            // A shop id of zero or less returns null rather than an empty list, as does a failed
            // query below.
            if (shopId <= 0)
            {
                return l1;
            }
            List<object> args = new List<object>();
            args.Add(shopId);
            // The name filter is always present. A null or empty itemName gives the pattern "%%",
            // which matches any non-null name.
            args.Add("%" + itemName + "%");
            StringBuilder sb = new StringBuilder();
            // State 1 keeps only rows with state 1, and -1 applies no state filter. Any other
            // value keeps rows whose state is not 1; for example, state 0 appends " and state!=1".
            if (state == 1)
            {
                sb.AppendFormat(" and state=1");
            }
            else if (state != -1)
            {
                sb.AppendFormat(" and state!=1");
            }

            if (!string.IsNullOrEmpty(itemCode))
            {
                // The placeholder is {2} because shopId and the name pattern already hold
                // positions 0 and 1 in args.
                sb.Append(" and code={2}");
                args.Add(itemCode);
            }
            try
            {
                l1 = session.GetEntityListByWhere<Shop_item>("shopid={0} and name like {1}" + sb.ToString(), args.ToArray());
            }
            catch (Exception e)
            {
                Log.WriteLog("查询当前店铺商品出现异常" + e);
            }
            return l1;
        }

        /// <summary>
        /// 保存远程获取的商品到本地
        /// </summary>
        /// <param name="list"></param>
        /// <param name="spItemList"></param>
        /// <param name="shopId"></param>
        public void UpdateSpItemList(IList<Shop_item> list, IList<Shop_item> spItemList, int shopId, int sysId)
        {
            // Maps online key to stored item. Each match found below is removed, so the entries
            // left at the end are stored items with no remote counterpart, which are then deleted.
            Dictionary<string, Shop_item> oldItem = new Dictionary<string, Shop_item>();
            Dictionary<string, Shop_item> tempItems = new Dictionary<string, Shop_item>();
            Dictionary<long, Shop_item> oldItem1 = new Dictionary<long, Shop_item>();
            

            Session session = this.Session;
            try
            {
                foreach (Shop_item item in list)
                {
                    if (item != null)
                    {
                        if (!String.IsNullOrEmpty(item.Onlinekey) && item.State == 1)
                        {
                            tempItems[item.Onlinekey] = item;
                        }
                    }
                }
                // If two stored items share an online key, the later one overwrites the earlier in
                // the dictionaries, and only that one is matched.
                foreach (Shop_item item in spItemList)
                {
                    if (item != null)
                    {
                        // A null Onlinekey makes the dictionary indexer throw. The outer catch
                        // logs it, and the whole update stops there.
                        oldItem[item.Onlinekey] = item;
                        oldItem1[item.Id] = item;
                    }
                }
                string key = "";
                Shop_item item2 = null;
                foreach (Shop_item item1 in list)
                {
                    if (item1 != null)
                    {
                        item2 = null;
                        key = item1.Onlinekey;
                        if (oldItem.ContainsKey(key))
                        {
                            // The remote item takes the stored Id so that UpdateByKey writes to
                            // the existing row instead of creating one.
                            item1.Id = oldItem[key].Id;
                            // For sysId 1, Showurl and Shipway are kept from the stored row rather
                            // than taken from the remote item.
                            if (sysId == 1)
                            {
                                item1.Showurl = oldItem[key].Showurl;
                                item1.Shipway = oldItem[key].Shipway;
                            }
                            // Del is reset to 0, so a matched row that was soft-deleted is revived
                            // by the update.
                            item1.Del = 0;

                            item1.Modifydate = DateTime.Now;
                            try
                            {
                                item1.EntityCustom.ClearField("shopId");
                                item1.EntityCustom.ClearField("onlineKey");
                                // The row is updated only when a compared field differs or the
                                // stored row has Del 1. For example, identical fields with a
                                // stored Del of 1 still update, setting Del back to 0. Otherwise
                                // the stored item is used as it stands.
                                if (!EqualSpItemForField(sysId, item1, oldItem[key]) || oldItem[key].Del ==1)
                                {
                                    item2 = item1;
                                    session.UpdateByKey<Shop_item>(item2);
                                    // The shop id and online key cleared before the update are set
                                    // back on the object afterwards.
                                    item2.Shopid = shopId;
                                    item2.Onlinekey = key;
                                }
                                else
                                {
                                    item2 = oldItem[key];
                                }
                            }
                            catch (Exception e)
                            {
                                // A failed compare or update is logged and the loop goes on. The
                                // match is still removed below, so that row is not deleted later.
                                Log.WriteLog(e.StackTrace);
                            }
                            oldItem1.Remove(oldItem[key].Id);
                            oldItem.Remove(key);
                        }
                        else
                        {
                            // A remote item with no stored match is inserted whatever its state. A
                            // failed insert is logged and the loop continues.
                            try
                            {
                                
                                item2= session.Insert<Shop_item>(item1); //保存
                            }
                            catch (Exception e)
                            {
                                Log.WriteLog(e.StackTrace);
                            }

                        }
                    }
                }
                // Leftover stored items are physically deleted unless already marked Del 1; those
                // rows are left as they are.
                if (oldItem != null && oldItem.Count != 0)
                {
                    Shop_item tempItem = null;
                    foreach (string onlinekey in oldItem.Keys)
                    {
                        tempItem = oldItem[onlinekey];
                        if (tempItem != null && tempItem.Del != 1)
                        {
                            session.DeleteByKey<Shop_item>(tempItem);//物理删除多余商品
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Errors outside the inner try blocks end the remaining work without rethrowing.
                // Writes already made stay, as no transaction wraps this method.
                Log.WriteLog(e.StackTrace);
            }

        }

        public void DeleteShopItem()
        {
            // Deletes item rows for every shop, keeping only rows whose shopId is 0.
            Session.DeleteByWhere<Shop_item>("shopId!=0", null);
        }

        public OperationData GetLastStep()
        {
            // Returns the current user's step with the newest ModifyTime, or whatever
            // GetFristEntityByWhere returns when the user has none.
            return Session.GetFristEntityByWhere<OperationData>("renrafenUserName={0}  order by ModifyTime desc", CurrentLoginUser.UserName);
        }
        public void ClearAllStep()
        {
            Session session = Session;
            try
            {
                // The delete runs in a transaction on a single Session. On failure it is logged,
                // rolled back and rethrown to the caller.
                session.BeginTransaction();
                session.DeleteByWhere<OperationData>("renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        public void AddStep(OperationData data)
        {
            Session session = Session;
            // A null argument is ignored. Otherwise ModifyTime is stamped before the
            // insert-or-update by key.
            if (data != null)
            {
                data.ModifyTime = DateTime.Now;
                session.InsertOrUpdateByKey<OperationData>(data);
            }
        }

        /// <summary>
        /// Only the user's newest step is read and updated; the update matches on user name and
        /// that row's previous ModifyTime.
        /// </summary>
        public void UpdateOperation(StepEnum stepEnum)
        {
            Session session = Session;
            OperationData data = session.GetFristEntityByWhere<OperationData>("renrafenUserName={0} order by ModifyTime desc", CurrentLoginUser.UserName);
            if (data == null)
            {
                // With no earlier step for the user, a new row holding the step is inserted
                // instead of updated.
                data = new OperationData();
                data.RenrafenUserName = CurrentLoginUser.UserName;
                data.Option = (int)stepEnum;
                data.ModifyTime = DateTime.Now;
                session.Insert<OperationData>(data);
            }
            else
            {
                // The old ModifyTime must be saved before it is overwritten, because the update
                // finds the row by it. Using the new time would match no row.
                DateTime lastModifyTime = data.ModifyTime;
                data.ModifyTime = DateTime.Now;
                data.Option = (int)stepEnum;
                session.UpdateByWhere<OperationData>(data, "renrafenUserName={0} and ModifyTime={1}", CurrentLoginUser.UserName, lastModifyTime);
            }

        }



        /// <summary>
        /// 根据对字段值做效验，不检查 shopId，Onlinekey
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="oldItem"></param>
        /// <returns></returns>
        private static bool EqualSpItemForField(int sysId, Shop_item spItem, Shop_item oldItem)
        {

            // Dates are compared by their DataConvert string form, and several text fields are
            // compared after Trim. A null in one of spItem's compared string fields throws; the
            // caller's catch logs it, and the row is neither updated nor deleted.
            if (spItem.Name.Equals(oldItem.Name)
                && spItem.Code.Equals(oldItem.Code)
                && DataConvert.ToString(spItem.Listtime).Equals(DataConvert.ToString(oldItem.Listtime))
                && DataConvert.ToString(spItem.Delisttime).Equals(DataConvert.ToString(oldItem.Delisttime))
                && spItem.State == oldItem.State
                && spItem.Onsell.Trim().Equals(oldItem.Onsell.Trim())
                && spItem.Shopsortids.Equals(oldItem.Shopsortids)
                && spItem.Shopsortnames.Equals(oldItem.Shopsortnames)
                && spItem.Photo.Equals(oldItem.Photo)
                && spItem.Isrmd.Trim().Equals(oldItem.Isrmd.Trim())
                && spItem.Nums == oldItem.Nums
                && spItem.Price == oldItem.Price
                && spItem.Validdate.Trim().Equals(oldItem.Validdate.Trim())
                && spItem.Syssortkeys == oldItem.Syssortkeys
                )
            {
                // sysId 1 needs only the common fields, and sysId 2 also needs the shipping
                // fields. Any other sysId, such as 3, returns false here, so the caller always
                // updates the matched row.
                if (sysId == 1)
                {
                    return true;
                }
                else if (sysId == 2
                    && spItem.Showurl.Equals(oldItem.Showurl)
                    && spItem.Shipway.Trim().Equals(oldItem.Shipway.Trim())
                    && spItem.Shipwayname.Trim().Equals(oldItem.Shipwayname.Trim())
                    && spItem.Useshiptpl.Trim().Equals(oldItem.Useshiptpl.Trim())
                    && spItem.Shipslow == oldItem.Shipslow
                    && spItem.Shipfast == oldItem.Shipfast
                    && spItem.Shipems == oldItem.Shipems)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
