/*
 * Saves imported products and their related rows through the base DAO's Session. SaveProduct
 * writes the item, its content and, for Alibaba products, the platform row in one transaction. It
 * returns the new item id that the other methods take as itemId. Each save for pictures, sorts,
 * properties and sale properties clones its entity and clears the clone's id field before
 * inserting. Each update builds a new entity holding only the changed fields and applies it by a
 * where clause on the item id.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.IDao;
using Renrafen.Tool.ComModule.Import.ViewEntity;

namespace Renrafen.Tool.ComModule.Import.Dao
{
    /// <summary>
    /// 导入数据包的数据访问。导入服务保存图片、属性等时会反复使用同一个实体对象，
    /// 所以每次插入的是去掉id的副本，由Session给出新id。
    /// </summary>
    internal class ImportPackageDao : CommonBaseDao, IImportPackageDao
    {
        public int SaveProduct(ProductItem productItem)
        {
            // All inserts below go through this one Session, inside one transaction that starts
            // before the first insert.
            Session session = this.Session;
            session.BeginTransaction();
            try
            {
                Sp_item item = new Sp_item();
                item.Name = productItem.Name;
                item.Shopid = productItem.ShopId;
                item.Sysid = productItem.SysId;
                item.Onlinekey = productItem.OnlineKey;
                item.Code = productItem.Code;
                item.Validdate = productItem.validDate;
                // A missing Nums is stored as 0.
                item.Nums = productItem.Nums ?? 0;
                item.Price = productItem.Price;
                item.Weight = DataConvert.ToDecimal(productItem.ItemWeight);
                item.Substock = DataConvert.ToInt(productItem.SubStock);
                item.Detailurl = productItem.DetailUrl;
                item.Photo = productItem.Photo;
                item.Neworold = productItem.NewOrOld;
                item.Province = productItem.Province;
                item.Provincename = productItem.ProvinceName;
                item.City = productItem.City;
                item.Cityname = productItem.CityName;
                item.Selltype = productItem.SellType;
                item.Selltypename = productItem.SellTypeName;
                item.Onsell = productItem.OnSell;
                item.Sszgusername = productItem.RenrafenUserName;
                item.EntityCustom.SetValue("renrafenUserName", productItem.RenrafenUserName);
                item.Del = 0;
                // Crtdate and Modifydate are both set to the local time at save.
                item.Crtdate = DateTime.Now;
                item.Modifydate = DateTime.Now;
                // Insert returns the saved item, and its Id links the content and Alibaba rows, so
                // the item must be inserted first.
                item = session.Insert<Sp_item>(item);

                Sp_itemContent content = new Sp_itemContent();
                content.Itemid = item.Id;
                content.Content = productItem.Content;
                content.Modifydate = DateTime.Now;
                session.Insert<Sp_itemContent>(content);

                // Only products whose SysId equals SysEnum.Alibaba get the extra platform row.
                if (productItem.SysId == (int)SysEnum.Alibaba)
                {
                    Sp_alibabaItem alibabaItem = new Sp_alibabaItem();
                    alibabaItem.Itemid = item.Id;
                    alibabaItem.Offerid = DataConvert.ToLong(productItem.OnlineKey);
                    alibabaItem.Subject = productItem.Name;
                    alibabaItem.Postcategryid = DataConvert.ToInt(productItem.SortKey);
                    alibabaItem.Termofferprocess = DataConvert.ToInt(productItem.validDate);
                    alibabaItem.Productunitweight = DataConvert.ToLong(productItem.ItemWeight);
                    alibabaItem.Amount = productItem.Amount;
                    alibabaItem.Amountonsale = productItem.AmountOnSale;
                    alibabaItem.Priceranges = productItem.PriceRanges;
                    alibabaItem.Unitprice = productItem.Price;
                    alibabaItem.Isoffersupportonlinetrade = productItem.IsSupportOnlineTrade;
                    alibabaItem.Issupportmix = productItem.IsSupportMix;
                    alibabaItem.Isskuoffer = productItem.IsSkuOffer;
                    alibabaItem.Isskutradesupported = productItem.IsSkuTradeSupported;
                    alibabaItem.Isprocessingoffer = productItem.IsProcessingOffer;
                    alibabaItem.Ispicauthoffer = productItem.IsPicAuthOffer;
                    alibabaItem.Ispriceauthoffer = productItem.IsPriceAuthOffer;
                    session.Insert<Sp_alibabaItem>(alibabaItem);
                }
                // The commit comes only after all inserts. Any exception rolls all of them back
                // and is rethrown, so no partly saved product is left and the caller still sees
                // the error.
                session.Commit();
                return item.Id;
            }
            catch
            {
                session.Rollback();
                throw;
            }
        }

        public void DeletePicture(int itemId)
        {
            // Removes every picture row of the item.
            this.Session.DeleteByWhere<Sp_pictures>("itemId={0}", itemId);
        }

        public void SavePhoto(Sp_pictures photo)
        {
            Sp_pictures newPhoto = photo.Clone();
            // The id is cleared on the clone so the Session gives the new row its own id.
            newPhoto.EntityCustom.ClearField("id");
            this.Session.Insert<Sp_pictures>(newPhoto);
        }

        public void UpdateSpItemPhoto(int itemId, string photo)
        {
            // A new entity carrying only Photo and Modifydate supplies the update values for the
            // row with this id.
            Sp_item item = new Sp_item();
            item.Photo = photo;
            item.Modifydate = DateTime.Now;
            this.Session.UpdateByWhere<Sp_item>(item, "id={0}", itemId);
        }

        public void SaveSysSort(Sp_sysSort sysSort)
        {
            Sp_sysSort newSysSort = sysSort.Clone();
            newSysSort.EntityCustom.ClearField("id");
            this.Session.Insert<Sp_sysSort>(newSysSort);
        }

        public Sp_sysSort GetItemSysSort(int itemId)
        {
            // Returns the first sort row found for the item.
            return this.Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
        }

        /// <summary>
        /// Alibaba properties are stored exactly like other properties.
        /// </summary>
        public void SaveAlibabaProperty(Sp_property property)
        {
            SaveProperty(property);
        }

        public void SaveProperty(Sp_property property)
        {
            Sp_property newProperty = property.Clone();
            newProperty.EntityCustom.ClearField("id");
            this.Session.Insert<Sp_property>(newProperty);
        }

        public void SaveSellProperty(Sp_sellProperty sellProperty)
        {
            Sp_sellProperty newSellProperty = sellProperty.Clone();
            newSellProperty.EntityCustom.ClearField("id");
            this.Session.Insert<Sp_sellProperty>(newSellProperty);
        }

        public void UploadItemTotalNums(int itemId, decimal nums)
        {
            Sp_item item = new Sp_item();
            // The decimal total is converted to int with DataConvert.ToInt before it is stored in
            // Nums.
            item.Nums = DataConvert.ToInt(nums);
            item.Modifydate = DateTime.Now;
            this.Session.UpdateByWhere<Sp_item>(item, "id={0}", itemId);
        }

        public void DeletePropertyByProIdAndProvalue(int itemId, int propertyId, string propertyValue)
        {
            // Deletes only property rows that match the item, the property id and the value
            // together.
            this.Session.DeleteByWhere<Sp_property>("itemId={0} and propertyId={1} and value={2}", itemId, propertyId, propertyValue);
        }

        /// <summary>
        /// isSellPro picks which kind of property rows are returned for the item.
        /// </summary>
        public IList<Sp_property> GetSppropertyListByItemidAndIsSellpro(int itemId, int isSellPro)
        {
            return this.Session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro={1}", itemId, isSellPro);
        }

        public void UpdateSpropertyByKey(Sp_property property)
        {
            // Updates by the entity's key, so the property passed in must carry its id.
            this.Session.UpdateByKey<Sp_property>(property);
        }
    }
}
