/*
 * Reads and updates the stored product data that an export package is built from. The
 * GetProductList overloads query sp_item, joined with its system category and content, for one
 * user and system. GetProductItemList then copies each row into a ProductItemExport and adds the
 * category's Keys from ToolServer.ProductData. The other methods fetch an item's pictures,
 * properties, sell properties, custom values, food security and category rows, or rewrite its
 * content and wireless description. GetPropertyAllTopLevelProperty walks the property hierarchy
 * upward through ToolServer.ProductData.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renrafen.DataUtil;
using Renrafen.Tool.SupplyOfGoods.IDao;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SupplyOfGoods.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.Dao
{
    public class ExportPackageDao : CommonBaseDao, IExportPackageDao, IDaoBase
    {
        /// <summary>
        /// Updates the Sp_itemContent row for itemId from an entity that has only Content and
        /// Modifydate set. The catch rethrows unchanged, so errors reach the caller exactly as they
        /// would without the try.
        /// </summary>
        public void UpdateItemContent(int itemId, string itemContent)
        {
            try
            {
                Sp_itemContent itemConten = new Sp_itemContent();
                itemConten.Content = itemContent;
                itemConten.Modifydate =DateTime.Now;

                this.Session.UpdateByWhere<Sp_itemContent>(itemConten, "itemId={0}", itemId);
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        public List<ProductItemExport> GetProductList(int sysId, string renrafenUserName)
        {
            Session session = this.Session;

            List<ProductItemExport> lstCsItem = new List<ProductItemExport>();

            // The left joins keep items that have no category or content row, with those columns
            // null. An item with several sp_sysSort rows comes back once for each row. Items whose
            // del is not 0 and items of other systems are excluded, and rows are sorted by
            // showurl.
            string strSql = "select p.*,s.sysSortId,c.content,c.wirelessdesc from sp_item p "
            +" left join sp_sysSort s on s.itemId=p.id left join sp_itemContent c on p.id=c.itemId where p.RenrafenUserName={0}"
            +" and p.del=0 and p.sysId={1} order by p.showurl asc";

            DataTable dtItem = session.GetDataTable(strSql, renrafenUserName, sysId);

            // The joined sysSortId, content and wirelessdesc columns are read back through
            // EntityCustom in GetProductItemList.
            IList<Sp_item> itemList = Sp_item.TransDataTableToEntityList(dtItem);

            lstCsItem = this.GetProductItemList(itemList);

            return lstCsItem;
        }

        /// <summary>
        /// Runs the same query as the other overload, then keeps only items whose id is in
        /// itemsIdList, which must not be null.
        /// </summary>
        public List<ProductItemExport> GetProductList(int sysId, string renrafenUserName, IList<int> itemsIdList)
        {
            Session session = this.Session;

            List<ProductItemExport> lstCsItem = new List<ProductItemExport>();

            string strSql = "select p.*,s.sysSortId,c.content,c.wirelessdesc from sp_item p "
            + " left join sp_sysSort s on s.itemId=p.id left join sp_itemContent c on p.id=c.itemId where p.RenrafenUserName={0}"       
            + " and p.del=0 and p.sysId={1} order by p.showurl asc";

            DataTable dtItem = session.GetDataTable(strSql, renrafenUserName, sysId);

            IList<Sp_item> itemList = Sp_item.TransDataTableToEntityList(dtItem);

            List<Sp_item> itemListSelect = new List<Sp_item>();

            // The output follows the query's showurl order, not the order of itemsIdList, and an
            // id listed twice adds its item twice. Example: items 1, 2, 3 in query order and
            // itemsIdList [3, 1] give 1, 3. The check is a nested scan, so its cost grows with the
            // product of both counts.
            for (int i = 0; i < itemList.Count; i++)
            {
                for (int j = 0; j < itemsIdList.Count; j++)
                {
                    if (itemList[i].Id == itemsIdList[j])
                    {
                        itemListSelect.Add(itemList[i]);
                    }
                }
            }

            lstCsItem = this.GetProductItemList(itemListSelect);

            return lstCsItem;
        }

        /// <summary>
        /// 取得商品信息列表
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns></returns>
        private List<ProductItemExport> GetProductItemList(IList<Sp_item> listItem)
        {
            List<ProductItemExport> lstCsItem = new List<ProductItemExport>();

            for (int i = 0; i < listItem.Count; i++)
            {
                Sp_item item = listItem[i];

                ProductItemExport comItem = new ProductItemExport();
                // Content, SysSortId and Wirelessdesc come from the joined columns, so they hold
                // values only when the list was built by the join query in GetProductList.
                comItem.Content = item.EntityCustom.GetString("content");
                comItem.SysSortId = item.EntityCustom.GetInt("sysSortId");
                comItem.Wirelessdesc = item.EntityCustom.GetString("wirelessdesc");

                comItem.City = item.City;
                comItem.CityName = item.Cityname;
                comItem.Code = item.Code;
                comItem.CrtDate = item.Crtdate;
                comItem.SellType = item.Selltype;
                comItem.SellTypeName = item.Selltypename;
                comItem.ShipEMS = item.Shipems;
                comItem.ShipFast = item.Shipfast;
                comItem.ShipSlow = item.Shipslow;
                comItem.ShipTplId = item.Shiptplid;
                comItem.ShipWay = item.Shipway;
                comItem.ShipWayName = item.Shipwayname;
                comItem.ShopId = item.Shopid;
                comItem.ShopSortIds = item.Shopsortids;
                comItem.ShopSortNames = item.Shopsortnames;
                comItem.ShowUrl = item.Showurl;
                comItem.RenrafenUserName = item.Sszgusername;
                comItem.State = item.State;
                comItem.SynchState = item.Synchstate;
                comItem.SysId = item.Sysid;
                comItem.Del = item.Del;
                comItem.DetailUrl = item.Detailurl;
                comItem.Discount = item.Discount;
                comItem.Id = item.Id;
                comItem.IsAutoPub = item.Isautopub;
                comItem.IsRepair = item.Isrepair;
                comItem.IsReturn = item.Isreturn;
                comItem.IsRmd = item.Isrmd;
                comItem.IsTicket = item.Isticket;
                comItem.IsVirtual = item.Isvirtual;
                comItem.KcItemId = item.Kcitemid;
                comItem.KcItemName = item.Kcitemname;
                comItem.LimitNums = item.Limitnums;
                comItem.ModifyDate = item.Modifydate;
                comItem.Name = item.Name;
                comItem.NewOrOld = item.Neworold;
                comItem.Nums = item.Nums;
                comItem.OnlineKey = item.Onlinekey;
                comItem.OnSell = item.Onsell;
                comItem.OnSellDate = item.Onselldate;
                comItem.OnSellHour = item.Onsellhour;
                comItem.OnSellMin = item.Onsellmin;
                comItem.OperateTypes = item.Operatetypes;
                comItem.PayType = item.Paytype;
                comItem.Photo = item.Photo;
                comItem.PhotoModified = item.Photomodified;
                comItem.Price = item.Price;
                comItem.PriceRise = item.Pricerise;
                comItem.Province = item.Province;
                comItem.ProvinceName = item.Provincename;
                comItem.RepairName = item.Repairname;
                comItem.TicketName = item.Ticketname;
                comItem.UseShipTpl = item.Useshiptpl;
                comItem.validDate = item.Validdate;
                // Substock and Weight are passed through DataConvert.ToString before they are
                // assigned to the export fields.
                comItem.SubStock = DataConvert.ToString(item.Substock);
                comItem.ItemSize = item.Size;
                comItem.ItemWeight = DataConvert.ToString(item.Weight);
                comItem.Barcode = item.Barcode;
                comItem.SellPoint = item.SellPoint;

                if (comItem.SysSortId <= 0)
                {
                    comItem.SysSortId = item.EntityCustom.GetInt("sysSortId");
                }

                // The category is looked up in ToolServer.ProductData once per item; when it is
                // not found, SortKey keeps its default.
                Sys_sysSort sysSort = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSortById(comItem.SysSortId);

                if (null != sysSort)
                {
                    comItem.SortKey = sysSort.Keys;
                }

                lstCsItem.Add(comItem);
            }

            return lstCsItem;

        }

        /// <summary>
        /// Returns the Keys of system category sysSortId, or an empty string when
        /// ToolServer.ProductData has no such category.
        /// </summary>
        public string GetSortKeyBySortId(int sysId, int sysSortId)
        {
            Sys_sysSort csSysSort = new Sys_sysSort();

            csSysSort = ToolServer.ProductData.GetSortById(sysSortId);

            if (null == csSysSort)
            {
                return string.Empty;
            }
            else
            {
                return csSysSort.Keys;
            }

        }

        public IList<Sp_pictures> GetPhotos(int itemId)
        {
            return this.Session.GetEntityListByWhere<Sp_pictures>("itemid={0}", itemId);
        }

        /// <summary>
        /// Returns the item's properties for one system; GetPropertyByItemIdAndPropertyId filters
        /// by property id instead.
        /// </summary>
        public IList<Sp_property> GetPropertyByPrdIdAndSysId(int itemId, int sysId)
        {
            return this.Session.GetEntityListByWhere<Sp_property>("itemId={0} and sysId={1}", itemId, sysId);
        }

        public IList<Sp_sellProperty> GetSellProperty(int itemId, int sysId)
        {
            return this.Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0} and sysId={1}", itemId, sysId);
        }

        public IList<Sp_property> GetPropertyByItemIdAndPropertyId(int itemId, int propertyId)
        {
            return this.Session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", itemId, propertyId);
        }

        /// <summary>
        /// 获取商品属性信息列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetPropertyListByItemId(int itemId)
        {
            // A null result is replaced with an empty list, so callers can iterate without a null
            // check.
            IList<Sp_property> lstSp_properties = this.Session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);

            if (null == lstSp_properties)
            {
                lstSp_properties = new List<Sp_property>();
            }

            foreach (Sp_property spProperty in lstSp_properties)
            {
                // One lookup per row attaches the Sys_sysProperty definition from
                // ToolServer.ProductData.
                spProperty.SysProperty = ToolServer.ProductData.GetPropertyById(spProperty.Propertyid);
            }

            return lstSp_properties;
        }

        /// <summary>
        /// 类目属性系统库加获取该类目所有上级类目，直到最上级的类目
        /// </summary>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetPropertyAllTopLevelProperty(string propertyId)
        {
            // The list starts with the property propertyId itself, followed by each parent in turn
            // up to the root. Example: property 30 with Parentid 12, and 12 with Parentid 0, give
            // [30, 12].
            IList<Sys_sysProperty> sysPropertyList = new List<Sys_sysProperty>();

            while (true)
            {
                Sys_sysProperty sysProperty = this.GetParentPropertyEntity(propertyId);

                // The walk also ends when an id is not found, so the list can stop short of the
                // root without raising an error.
                if (null == sysProperty)
                {
                    break;
                }
                else
                {
                    sysPropertyList.Add(sysProperty);
                    //如果是根节点ParentId等于0直接退出循环
                    if (sysProperty.Parentid == 0)
                    {
                        break;
                    }
                    //将当前Id 赋值给propertyId
                    propertyId = DataConvert.ToString(sysProperty.Parentid);
                }
            }

            return sysPropertyList;
        }

        /// <summary>
        /// 根据类目Id获取该类目的系统库实例
        /// </summary>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        private Sys_sysProperty GetParentPropertyEntity(string propertyId)
        {

            // Despite its name, this looks up the property with the given id, not that id's
            // parent; the caller does the walk to the parents.
            return ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(propertyId));
        }

        /// <summary>
        /// 根据ItemId取得Sp_foodSecurity
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sp_foodSecurity GetFoodSecurityByItemId(string id)
        {
            // The string id is passed as a query parameter, and only the first matching row is
            // returned.
            return this.Session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", id);
        }

        /// <summary>
        /// 根据ItemId取得Sp_alibabaItem
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_alibabaItem GetSpAlibabaItemByItemId(string itemId)
        {
            return this.Session.GetFristEntityByWhere<Sp_alibabaItem>("itemId={0}", itemId);
        }

        public IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId, int sysId)
        {
            return this.Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} and sysId={1}", itemId, sysId);
        }

        /// <summary>
        /// Works like UpdateItemContent, but sets only Wirelessdesc and Modifydate on the update
        /// entity.
        /// </summary>
        public void UpdateItemWirelessdesc(int itemId, string itemWirelessdesc)
        {
            try
            {
                Sp_itemContent itemConten = new Sp_itemContent();
                itemConten.Wirelessdesc = itemWirelessdesc;
                itemConten.Modifydate = DateTime.Now;
                this.Session.UpdateByWhere<Sp_itemContent>(itemConten, "itemId={0}", itemId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IList<Sp_property> GetSpPropertyItemList()
        {
            // A null where clause and null parameters read every Sp_property row in the table,
            // across all items and users.
            return this.Session.GetEntityListByWhere<Sp_property>(null, null);
        }

        /// <summary>
        /// Returns the first category row stored for the item, or null when there is none.
        /// </summary>
        public Sp_sysSort GetSpSysSort(int itemId)
        {
            Sp_sysSort Sorentity = null;
            Session session = this.Session;
            if (session != null)
            {
                Sorentity = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
            }

            return Sorentity;
        }
    }
}
