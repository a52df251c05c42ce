/*
 * Loads a user's items for one platform from sp_item joined with its sort and content tables, and
 * turns each row into a ProductItem carrying the sort key from ToolServer.ProductData. GetList
 * gives the current login user's items with sysid 1. The three-argument GetProductList narrows the
 * joined rows to the ids in such a list, while the two-argument one converts them all. Remaining
 * methods read an item's properties and pictures, look up a sort key, overwrite the item's detail
 * content, and climb a property's parent chain. All database work goes through the inherited
 * Session; the class keeps no fields.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.Dao
{
    public class ExportTaobaoDao : Renrafen.Tool.ComModule.CommOperate.CommonBaseDao, IExportTaobaoDao
    {
        /// <summary>
        /// 得到起始商品
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.Tool.BookGather.DbEntity.Sp_item> GetList()
        {
            // The user name comes from the current login when the call runs, and the platform id 1
            // is written into the condition instead of being a parameter.
            IList<Sp_item> list = Session.GetEntityListByWhere<Sp_item>("renrafenUserName={0} and sysid=1",Renrafen.ToolBox.Common.CurrentLoginUser.UserName);
            // A null or empty result is replaced by a new empty list, so the caller always gets a
            // usable list.
            if (list == null || list.Count == 0)
            {
                return new List<Sp_item>();
            }
            return list;
        }

        /// <summary>
        /// 得到商品列表
        /// </summary>
        /// <param name="sysId">系统平台的Id</param>
        /// <param name="renrafenUserName">sszg用户名</param>
        /// <param name="itemList">起始商品</param>
        /// <returns></returns>
        public List<ProductItem> GetProductList(int sysId, string renrafenUserName, IList<Sp_item> itemList)
        {
            List<Renrafen.Tool.BookGather.DbEntity.ProductItem> productItemList = new List<Renrafen.Tool.BookGather.DbEntity.ProductItem>();

            // The left joins keep items lacking sp_sysSort or sp_itemContent rows, with empty
            // values in those columns. Several matching rows in a joined table produce one row
            // each. Rows with del other than 0 are dropped, and the rest are ordered by showurl
            // ascending.
            string strSql = "select p.*,s.sysSortId,c.content,c.wirelessdesc from sp_item p left join sp_sysSort s on s.itemId=p.id"
                + " left join sp_itemContent c on p.id=c.itemId where p.RenrafenUserName={0} and p.del=0 and p.sysId={1} order by p.showurl asc";
            DataTable dt = Session.GetDataTable(strSql, renrafenUserName, sysId);
            IList<Sp_item> listItem = Sp_item.TransDataTableToEntityList(dt);

            IList<Sp_item> listItemReal = new List<Sp_item>();
            // Each joined item is compared with every entry of itemList and kept on an id match,
            // so the result follows query order, not itemList order. A repeated id in itemList
            // duplicates the item; a null itemList throws and an empty one yields nothing.
            // Example: query ids [3, 8] with itemList ids [8, 8] gives [8, 8].
            for (int i = 0; i < listItem.Count; i++)
            {
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (listItem[i].Id == itemList[j].Id)
                    {
                        listItemReal.Add(listItem[i]);
                    }
                }
            }
            productItemList = GetProductItemList(listItemReal);

            return productItemList;
        }


        /// <summary>
        /// 得到商品列表
        /// </summary>
        /// <param name="sysId">系统平台Id</param>
        /// <param name="renrafenUserName">sszg通行证</param>
        /// <returns></returns>
        public List<Renrafen.Tool.BookGather.DbEntity.ProductItem> GetProductList(int sysId, string renrafenUserName)
        {
            List<Renrafen.Tool.BookGather.DbEntity.ProductItem> productItemList = new List<Renrafen.Tool.BookGather.DbEntity.ProductItem>();

            // Identical query to the filtered overload; here all rows go straight to conversion.
            string strSql = "select p.*,s.sysSortId,c.content,c.wirelessdesc from sp_item p left join sp_sysSort s on s.itemId=p.id"
                + " left join sp_itemContent c on p.id=c.itemId where p.RenrafenUserName={0} and p.del=0 and p.sysId={1} order by p.showurl asc";
            DataTable dt = Session.GetDataTable(strSql, renrafenUserName, sysId);
            IList<Sp_item> listItem = Sp_item.TransDataTableToEntityList(dt);

            productItemList = GetProductItemList(listItem);

            return productItemList;
        }

        /// <summary>
        /// 得到ProductItem 商品列表
        /// </summary>
        /// <param name="listItem">标准数据库列表</param>
        /// <returns></returns>
        private List<ProductItem> GetProductItemList(IList<Sp_item> listItem)
        {
            // Creates a fresh ProductItem for each Sp_item and copies its fields across, keeping
            // input order and count.
            List<ProductItem> productItemList = new List<Renrafen.Tool.BookGather.DbEntity.ProductItem>();

            for (int i = 0; i < listItem.Count; i++)
            {
                Sp_item itemTaobao = listItem[i];
                ProductItem itemProduct = new ProductItem();
                // The joined columns content, sysSortId and wirelessdesc have no typed Sp_item
                // property, so they are fetched by name from EntityCustom.
                itemProduct.Content = itemTaobao.EntityCustom.GetString("content");
                itemProduct.SysSortId = itemTaobao.EntityCustom.GetInt("sysSortId");
                itemProduct.Wirelessdesc = itemTaobao.EntityCustom.GetString("wirelessdesc");
                itemProduct.City = itemTaobao.City;
                itemProduct.CityName = itemTaobao.Cityname;
                itemProduct.Code = itemTaobao.Code;
                itemProduct.CrtDate = itemTaobao.Crtdate;
                itemProduct.SellType = itemTaobao.Selltype;
                itemProduct.SellTypeName = itemTaobao.Selltypename;
                itemProduct.ShipEMS = itemTaobao.Shipems;
                itemProduct.ShipFast = itemTaobao.Shipfast;
                itemProduct.ShipSlow = itemTaobao.Shipslow;
                itemProduct.ShipTplId = itemTaobao.Shiptplid;
                itemProduct.ShipWay = itemTaobao.Shipway;
                itemProduct.ShipWayName = itemTaobao.Shipwayname;
                itemProduct.ShopId = itemTaobao.Shopid;
                itemProduct.ShopSortIds = itemTaobao.Shopsortids;
                itemProduct.ShopSortNames = itemTaobao.Shopsortnames;
                itemProduct.ShowUrl = itemTaobao.Showurl;
                itemProduct.RenrafenUserName = itemTaobao.Sszgusername;
                itemProduct.State = itemTaobao.State;
                itemProduct.SynchState = itemTaobao.Synchstate;
                itemProduct.SysId = itemTaobao.Sysid;
                itemProduct.Del = itemTaobao.Del;
                itemProduct.DetailUrl = itemTaobao.Detailurl;
                itemProduct.Discount = itemTaobao.Discount;
                itemProduct.Id = itemTaobao.Id;
                itemProduct.IsAutoPub = itemTaobao.Isautopub;
                itemProduct.IsRepair = itemTaobao.Isrepair;
                itemProduct.IsReturn = itemTaobao.Isreturn;
                itemProduct.IsRmd = itemTaobao.Isrmd;
                itemProduct.IsTicket = itemTaobao.Isticket;
                itemProduct.IsVirtual = itemTaobao.Isvirtual;
                itemProduct.KcItemId = itemTaobao.Kcitemid;
                itemProduct.KcItemName = itemTaobao.Kcitemname;
                itemProduct.LimitNums = itemTaobao.Limitnums;
                itemProduct.ModifyDate = itemTaobao.Modifydate;
                itemProduct.Name = itemTaobao.Name;
                itemProduct.NewOrOld = itemTaobao.Neworold;
                itemProduct.Nums = itemTaobao.Nums;
                itemProduct.OnlineKey = itemTaobao.Onlinekey;
                itemProduct.OnSell = itemTaobao.Onsell;
                itemProduct.OnSellDate = itemTaobao.Onselldate;
                itemProduct.OnSellHour = itemTaobao.Onsellhour;
                itemProduct.OnSellMin = itemTaobao.Onsellmin;
                itemProduct.OperateTypes = itemTaobao.Operatetypes;
                itemProduct.PayType = itemTaobao.Paytype;
                itemProduct.Photo = itemTaobao.Photo;
                itemProduct.PhotoModified = itemTaobao.Photomodified;
                itemProduct.Price = itemTaobao.Price;
                itemProduct.PriceRise = itemTaobao.Pricerise;
                itemProduct.Province = itemTaobao.Province;
                itemProduct.ProvinceName = itemTaobao.Provincename;
                itemProduct.RepairName = itemTaobao.Repairname;
                itemProduct.TicketName = itemTaobao.Ticketname;
                itemProduct.UseShipTpl = itemTaobao.Useshiptpl;
                itemProduct.validDate = itemTaobao.Validdate;
                // Stock and weight are stored on ProductItem as text, hence the
                // DataConvert.ToString calls.
                itemProduct.SubStock = Renrafen.CommonUtil.DataConvert.ToString(itemTaobao.Substock);
                itemProduct.ItemSize = itemTaobao.Size;
                itemProduct.ItemWeight = Renrafen.CommonUtil.DataConvert.ToString(itemTaobao.Weight);
                itemProduct.Barcode = itemTaobao.Barcode;
                itemProduct.SellPoint = itemTaobao.Sellpoint;

                if (itemProduct.SysSortId <= 0)
                {
                    itemProduct.SysSortId = itemTaobao.EntityCustom.GetInt("sysSortId");
                }

                // The sort lookup runs once per item. A null result fails the is test, leaving
                // SortKey at its default while the item is still added.
                Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(itemProduct.SysSortId);
                if (sysSort is Sys_sysSort)
                {
                    itemProduct.SortKey = sysSort.Keys;
                }

                productItemList.Add(itemProduct);
            }

            return productItemList;
        }

        /// <summary>
        /// 更新商品详细内容
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <param name="itemContent">商品详细内容</param>
        public void UpdateItemContent(int itemId, string itemContent)
        {
            // All sp_itemContent rows for this itemId get the given content and a Modifydate of
            // the current local time. Any exception is rethrown to the caller as it is.
            try
            {
                Sp_itemContent itemContentEntity = new Sp_itemContent();
                itemContentEntity.Content = itemContent;
                itemContentEntity.Modifydate = DateTime.Now;
                Session.UpdateByWhere<Sp_itemContent>(itemContentEntity, "itemId={0}", itemId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据分类Id得到分类Key
        /// </summary>
        /// <param name="sysId">平台Id</param>
        /// <param name="sysSortId">分类Id</param>
        /// <returns></returns>
        public string GetSortKeyBySortId(int sysId, int sysSortId)
        {
            // The result depends only on sysSortId: the Keys of the found sort, or string.Empty
            // when the lookup returns null.
            Sys_sysSort sysSort = new Sys_sysSort();
            sysSort = ToolServer.ProductData.GetSortById(sysSortId);

            if (sysSort == null)
            {
                return string.Empty;
            }
            else
            {
                return sysSort.Keys;
            }
        }

        /// <summary>
        /// 根据商品id获取商品属性列表
        /// </summary>
        /// <param name="itemId">商品id</param>
        /// <returns></returns>
        public IList<Sp_property> GetPropertyListByItemId(int itemId)
        {
            // A null list is replaced by an empty one. Then every property gets its SysProperty
            // from ProductData through one lookup per row, keyed by Propertyid.
            IList<Sp_property> pList = Session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);

            if (pList == null)
            {
                pList = new List<Sp_property>();
            }

            // 得到列表属性
            foreach (Sp_property pro in pList)
            {
                pro.SysProperty=ToolServer.ProductData.GetPropertyById(pro.Propertyid);
            }

            return pList;
        }

        /// <summary>
        /// 获取商品的图片
        /// </summary>
        /// <param name="itemId">商品Id</param>
        /// <returns></returns>
        public IList<Sp_pictures> GetPhotos(int itemId)
        {
            // The session result is handed back without replacing null or empty.
            return Session.GetEntityListByWhere<Sp_pictures>("itemid={0}", itemId);
        }

        /// <summary>
        /// 根据属性id取到顶层的属性
        /// </summary>
        /// <param name="propertyId">属性id</param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetPropertyAllTopLevelProperty(string propertyId)
        {
            // Starts at propertyId and follows Parentid upward, adding each property found, until
            // a property has Parentid 0 or a lookup returns null. Example: 20 with Parentid 4, and
            // 4 with Parentid 0, gives [20, 4]; an unknown starting id gives an empty list.
            IList<Sys_sysProperty> propertList = new List<Sys_sysProperty>();

            while (true)
            {
                Sys_sysProperty property = GetParentPropertyEntity(propertyId);

                if (property == null)
                {
                    break;
                }
                else
                {
                    propertList.Add(property);

                    if (property.Parentid == 0)
                    {
                        break;
                    }
                    else
                    {
                        // Parentid is turned back into a string because the helper accepts the
                        // string form and converts it to int.
                        propertyId = Renrafen.CommonUtil.DataConvert.ToString(property.Parentid);
                    }
                }
            }
            return propertList;
        }

        /// <summary>
        /// 根据属性Id得到属性
        /// </summary>
        /// <param name="propertyId">属性Id</param>
        /// <returns></returns>
        private Sys_sysProperty GetParentPropertyEntity(string propertyId)
        {
            // Looks up the property whose id is given, not its parent; the climb comes from the
            // caller passing each Parentid in turn.
            return ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(propertyId));
        }
    }
}
