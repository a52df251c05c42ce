/*
 * Data access for items staged for upload, on top of the Session from CommonBaseDao, so ToolCode
 * must be set first. Item queries are limited to the current login user. Items are read through
 * their transfer records and then updated, singly or together with sell properties. Address and
 * shop category lists come from ToolServer and are reshaped into DataTables. DeleteItem removes an
 * item and its dependent rows in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    public class DataSetDao : CommonBaseDao, IDataSetDao
    {

        /// <summary>
        /// When the user has transfer records, only the items they point to are returned. Otherwise
        /// every item of the user is returned. Both queries are ordered by Integrity.
        /// </summary>
        public IList<NewUploadSpItem> GetSpItemList()
        {
            IList<NewUploadSpItem> ItemList = new List<NewUploadSpItem>();
            Session session = this.Session;
            if (session != null)
            {
                IList<Sp_transferRecord> listTargetItem = session.GetEntityListByWhere<Sp_transferRecord>("RenrafenUserName={0} order by Integrity", CurrentLoginUser.UserName);
                // An empty id string means no transfer records, so the unfiltered query below is
                // used instead of building an empty IN list.
                string targeItemId = GetTargetItemId(listTargetItem);
                if (!string.IsNullOrEmpty(targeItemId))
                {
                    // The id list is put into the SQL text directly. Its values come from
                    // Targetitemid through GetTargetItemId, while the user name goes in as a {0}
                    // parameter.
                    ItemList = session.GetEntityListByWhere<NewUploadSpItem>(" id in(" + targeItemId + ") and RenrafenUserName={0} order by Integrity", CurrentLoginUser.UserName);
                }
                else
                {
                    ItemList = session.GetEntityListByWhere<NewUploadSpItem>("RenrafenUserName={0} order by Integrity ", CurrentLoginUser.UserName);
                }
            }
            return ItemList;
        }

        /// <summary>
        /// Each item is updated on its own with no transaction, so rows written before a failing
        /// update stay written. A null or empty list does nothing.
        /// </summary>
        public void UpdateSpItemList(IList<NewUploadSpItem> spItemList)
        {
            Session session = this.Session;
            if (spItemList != null && spItemList.Count > 0)
            {
                foreach (NewUploadSpItem item in spItemList)
                {
                    session.UpdateByKey(item);
                }
            }
        }

        /// <summary>
        /// Both lists are written in one transaction. On failure it rolls back, logs and rethrows, so
        /// the caller is told the save failed.
        /// </summary>
        public void UpdateSpItemListAndSellProList(IList<NewUploadSpItem> spItemList, IList<Sp_sellProperty> spSellProList)
        {
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                if (spItemList != null && spItemList.Count > 0)
                {
                    foreach (NewUploadSpItem item in spItemList)
                    {
                        session.UpdateByKey(item);
                    }
                }
                if (spSellProList != null && spSellProList.Count > 0)
                {
                    foreach (Sp_sellProperty item in spSellProList)
                    {
                        session.UpdateByKey(item);
                    }
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw;
            }
        }

        /// <summary>
        /// 获取省份列表
        /// </summary>
        public DataTable GetProvinceDt(int parentId, int sysId)
        {
            // Returns one row per address with the columns address and addrCode. Provinces are
            // looked up by numeric parent id, while GetCityDt uses a parent code.
            IList<Sys_sysAddress> listAddress = ToolServer.BaseData.GetAddressBySysIdAndParentId(sysId, parentId);

            DataTable dt = new DataTable();
            DataRow dr = null;
            dt.Columns.Add("address");
            dt.Columns.Add("addrCode");
            foreach (Sys_sysAddress address in listAddress)
            {
                dr = dt.NewRow();
                dr["address"] = address.Address;
                dr["addrCode"] = address.Addrcode;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 获取城市列表
        /// </summary>
        public DataTable GetCityDt(string parentCode, int sysId)
        {
            IList<Sys_sysAddress> listAddress = ToolServer.BaseData.GetAddressBySysIdAndParentCode(sysId, parentCode);
            DataTable dt = new DataTable();
            DataRow dr = null;
            dt.Columns.Add("address");
            dt.Columns.Add("addrCode");
            foreach (Sys_sysAddress address in listAddress)
            {
                dr = dt.NewRow();
                dr["address"] = address.Address;
                dr["addrCode"] = address.Addrcode;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 获取店铺区域列表
        /// </summary>
        public IList<Sys_shopShip> OnGetShipTpl(int shopId)
        {
            return ToolServer.ShopData.GetShopShipsByShopId(shopId);
        }

        /// <summary>
        /// Returns the shop's categories as a two-level list: each top-level row (parentId 0) is
        /// followed by its direct children. The children's names are prefixed with an indented tree
        /// mark. Rows whose parent is not a top-level category are left out of the result.
        /// </summary>
        public DataTable GetShopSorts(int shopId)
        {
            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(shopId);
            int sysId = 0;
            if (shopInfo != null)
            {
                sysId = shopInfo.Sysid;

            }
            IList<Sys_shopSort> sortList = ToolServer.ShopData.GetShopSortsByShopId(shopId);
            DataTable dt = new DataTable();
            DataRow dr = null;
            dt.Columns.Add("id");
            dt.Columns.Add("parentId");
            dt.Columns.Add("SortName");
            dt.Columns.Add("KeyInShop");
            foreach (Sys_shopSort sort in sortList)
            {
                dr = dt.NewRow();
                dr["id"] = sort.Id;
                dr["parentId"] = sort.Parentid;
                dr["SortName"] = sort.Sortname;
                dr["KeyInShop"] = sort.Keyinshop;
                dt.Rows.Add(dr);
            }

            // Clone copies only the schema, so dtReturn starts empty with the same four columns.
            DataTable dtReturn = dt.Clone();
            int pid = 0;
            DataRow row = null;
            IList<DataRow> listParent = new List<DataRow>();
            IList<DataRow> listChild = new List<DataRow>();

            foreach (DataRow item in dt.Rows)
            {
                // Convert.ToInt32 needs a numeric parentId. A category whose parent is 0 is
                // treated as top level.
                pid = Convert.ToInt32(item["parentId"]);
                if (pid == 0)
                {
                    listParent.Add(item);
                }
                else
                {
                    listChild.Add(item);
                }
            }

            foreach (DataRow itemP in listParent)
            {
                row = dtReturn.NewRow();
                row.ItemArray = itemP.ItemArray;
                dtReturn.Rows.Add(row);
                foreach (DataRow itemC in listChild)
                {
                    // 判断父节点
                    if (DataConvert.ToString(itemC["parentId"]).Trim() == DataConvert.ToString(itemP["id"]).Trim())
                    {
                        row = dtReturn.NewRow();
                        row.ItemArray = itemC.ItemArray;
                        // The column was added as "SortName". DataTable column lookup falls back
                        // to a case-insensitive match, so "sortName" reaches the same column.
                        row["sortName"] = "     └ " + row["sortName"].ToString();
                        dtReturn.Rows.Add(row);                       
                    }

                }
            }

            return dtReturn;
        }

        /// <summary>
        /// Returns the first system category row for the item, or null when there is none.
        /// </summary>
        public Sp_sysSort GetSpSysSort(int itemId)
        {
            Sp_sysSort entity = null;
            Session session = this.Session;
            if (session != null)
            {
                entity = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
            }
            return entity;
        }

        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            IList<Sp_sellProperty> list = new List<Sp_sellProperty>();
            Session session = this.Session;
            if (session != null)
            {
                list = session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
            }
            return list;
        }

        public void UpdateSellPropertyList(IList<Sp_sellProperty> sellPropertyList)
        {
            Session session = this.Session;
            if (sellPropertyList != null && sellPropertyList.Count > 0)
            {
                foreach (Sp_sellProperty item in sellPropertyList)
                {
                    session.UpdateByKey(item);
                }
            }
        }

        /// <summary>
        /// Joins the Targetitemid values with commas in list order. For example, records with 5 and
        /// 9 give "5,9", and a null or empty list gives an empty string.
        /// </summary>
        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            string strTargetIds = string.Empty;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrEmpty(strTargetIds))
                    {
                        strTargetIds = list[i].Targetitemid.ToString();
                    }
                    else
                    {
                        strTargetIds += "," + list[i].Targetitemid.ToString();
                    }
                }
            }
            return strTargetIds;
        }

        /// <summary>
        /// Child tables are deleted before the Sp_item row, all in one transaction. Any failure
        /// rolls back every delete and rethrows the exception.
        /// </summary>
        public void DeleteItem(int itemId)
        {
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                // Only the current user's transfer records for this item are removed. The other
                // tables are cleared by itemId alone.
                session.DeleteByWhere<Sp_transferRecord>("targetItemId={0} and RenrafenUserName={1}", itemId, CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_itemContent>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_pictures>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_sysSort>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_shopSort>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_customPropertyValue>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_customProperty>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_sellProperty>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_property>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_item>("id={0}", itemId);
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                throw ex;
            }
        }

    }
}
