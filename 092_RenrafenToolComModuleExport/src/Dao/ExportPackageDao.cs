/*
 * Data access for exporting products, through the Session inherited from CommonBaseDao.
 * GetProductList builds a ProductItem for each item id from the item row plus its first category
 * row and first content row. The other methods return one item's pictures, properties, sell
 * properties, custom property values and extra platform row. All queries are formatted
 * where-clauses on the session. The category key comes from ToolServer.ProductData rather than
 * from the session.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Export.Dao
{
    /// <summary>
    /// 导出数据包的数据访问
    /// </summary>
    class ExportPackageDao : CommonBaseDao, IExportPackageDao
    {
        /// <summary>
        /// The output follows the order of itemIdList. Ids with no item row are skipped, so the
        /// result can be shorter than the input, and a repeated id yields a repeated product. An
        /// empty input gives an empty list.
        /// </summary>
        public List<ProductItem> GetProductList(IList<int> itemIdList)
        {
            List<ProductItem> productList = new List<ProductItem>();
            // The session is read once and reused for the three lookups made for every item.
            Session session = this.Session;
            foreach (int itemId in itemIdList)
            {
                // Only the first matching row is used.
                Sp_item item = session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
                if (item == null)
                {
                    continue;
                }
                // Every column passes through DataConvert. Nums, ShipTplId and LimitNums become
                // int, prices and shipping fees decimal, OnSellDate a DateTime, and the rest
                // strings.
                ProductItem product = new ProductItem();
                product.Id = item.Id;
                product.Name = DataConvert.ToString(item.Name);
                product.OnlineKey = DataConvert.ToString(item.Onlinekey);
                product.Code = DataConvert.ToString(item.Code);
                product.SellType = DataConvert.ToString(item.Selltype);
                product.Nums = DataConvert.ToInt(item.Nums);
                product.Price = DataConvert.ToDecimal(item.Price);
                product.PriceRise = DataConvert.ToString(item.Pricerise);
                product.NewOrOld = DataConvert.ToString(item.Neworold);
                product.validDate = DataConvert.ToString(item.Validdate);
                product.OnSell = DataConvert.ToString(item.Onsell);
                product.OnSellDate = DataConvert.ToDateTime(item.Onselldate);
                product.OnSellHour = DataConvert.ToString(item.Onsellhour);
                product.OnSellMin = DataConvert.ToString(item.Onsellmin);
                product.Province = DataConvert.ToString(item.Province);
                product.City = DataConvert.ToString(item.City);
                product.ProvinceName = DataConvert.ToString(item.Provincename);
                product.CityName = DataConvert.ToString(item.Cityname);
                product.ShipWay = DataConvert.ToString(item.Shipway);
                product.UseShipTpl = DataConvert.ToString(item.Useshiptpl);
                product.ShipTplId = DataConvert.ToInt(item.Shiptplid);
                product.ShipSlow = DataConvert.ToDecimal(item.Shipslow);
                product.ShipFast = DataConvert.ToDecimal(item.Shipfast);
                product.ShipEMS = DataConvert.ToDecimal(item.Shipems);
                product.LimitNums = DataConvert.ToInt(item.Limitnums);
                product.PayType = DataConvert.ToString(item.Paytype);
                product.IsTicket = DataConvert.ToString(item.Isticket);
                product.IsRepair = DataConvert.ToString(item.Isrepair);
                product.IsAutoPub = DataConvert.ToString(item.Isautopub);
                product.IsReturn = DataConvert.ToString(item.Isreturn);
                product.IsRmd = DataConvert.ToString(item.Isrmd);

                // Only the first category row of the item is used; with none, SysSortId is not
                // assigned here.
                Sp_sysSort sysSort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
                if (sysSort != null)
                {
                    product.SysSortId = DataConvert.ToInt(sysSort.Syssortid);
                }
                // Content and Wirelessdesc are assigned only when a content row exists for the
                // item.
                Sp_itemContent content = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
                if (content != null)
                {
                    product.Content = DataConvert.ToString(content.Content);
                    product.Wirelessdesc = DataConvert.ToString(content.Wirelessdesc);
                }
                productList.Add(product);
            }
            return productList;
        }

        /// <summary>
        /// Looks up the category by id in ToolServer.ProductData and returns its Keys, or an empty
        /// string when no category is found.
        /// </summary>
        public string GetSortKeyBySortId(int sysId, int sysSortId)
        {
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(sysSortId);
            return sysSort == null ? string.Empty : sysSort.Keys;
        }

        public IList<Sp_pictures> GetPhotos(int itemId)
        {
            // The order by clause returns the pictures sorted by picIndex.
            return this.Session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex", itemId);
        }

        public IList<Sp_property> GetPropertyByPrdIdAndSysId(int itemId, int sysId)
        {
            // Returns every property row for the item on the given platform.
            return this.Session.GetEntityListByWhere<Sp_property>("itemId={0} and sysId={1}", itemId, sysId);
        }

        public IList<Sp_property> GetPropertyByItemIdAndPropertyId(int itemId, int propertyId)
        {
            // Returns the item's rows for one property id across all platforms.
            return this.Session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", itemId, propertyId);
        }

        public IList<Sp_sellProperty> GetSellProperty(int itemId, int sysId)
        {
            // Returns the item's sell-property rows for the given platform.
            return this.Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0} and sysId={1}", itemId, sysId);
        }

        public IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId, int sysId)
        {
            // Returns the item's custom property values for the given platform.
            return this.Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} and sysId={1}", itemId, sysId);
        }

        public Sp_alibabaItem GetSpAlibabaItemByItemId(string itemId)
        {
            // Returns the first matching row, since the item id is used only as a filter.
            return this.Session.GetFristEntityByWhere<Sp_alibabaItem>("itemId={0}", itemId);
        }
    }
}
