/*
 * Wraps one record of "sp_alibabaItem" as a typed object, and each data property reads and writes
 * a named slot in a single EntityCustom store, converting values on read through DataConvert.
 * Records come in through TransDataTableToEntityList, which copies every DataTable column by name
 * into a new instance. Clone gives an instance with a copied store. ConnectValuesWithChar gathers
 * the stores of a list and passes them to ValuesConnectUtil to join one field's values. The
 * properties keep no state of their own, so whatever is set in the store under a key is what the
 * matching getter returns.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;


namespace Renrafen.Tool.ComModule.TransLorraroData.DbEntity
{
    public class Sp_alibabaItem : BaseEntity
    {
        /// <summary>
        /// The one store behind all properties. Its keys are the column names, so a property's
        /// getter and setter must use the same key or written values will not be read back.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_alibabaItem()
        {
            // The table name is set here, so every instance made by Clone or
            // TransDataTableToEntityList carries "sp_alibabaItem" as well.
            entityCus = new EntityCustom("sp_alibabaItem");
        }


        #region 属性

        /// <summary>
        /// Returns the store itself, so values set through it by name show up in the typed
        /// properties and the reverse.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            // Getters convert on every read, so a missing or DBNull slot comes back as whatever
            // DataConvert yields for it.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public long OfferId
        {
            get { return DataConvert.ToLong(entityCus["offerId"]); }
            set { entityCus["offerId"] = value; }
        }

        public string SellType
        {
            get { return DataConvert.ToString(entityCus["sellType"]); }
            set { entityCus["sellType"] = value; }
        }

        public bool IsOfferSupportOnlineTrade
        {
            get { return DataConvert.ToBoolean(entityCus["isOfferSupportOnlineTrade"]); }
            set { entityCus["isOfferSupportOnlineTrade"] = value; }
        }

        public string TradingType
        {
            get { return DataConvert.ToString(entityCus["tradingType"]); }
            set { entityCus["tradingType"] = value; }
        }

        public bool IsSupportMix
        {
            get { return DataConvert.ToBoolean(entityCus["isSupportMix"]); }
            set { entityCus["isSupportMix"] = value; }
        }

        public string Unit
        {
            get { return DataConvert.ToString(entityCus["unit"]); }
            set { entityCus["unit"] = value; }
        }

        public string PriceRanges
        {
            get { return DataConvert.ToString(entityCus["priceRanges"]); }
            set { entityCus["priceRanges"] = value; }
        }

        public int SendGoodsId
        {
            get { return DataConvert.ToInt(entityCus["sendGoodsId"]); }
            set { entityCus["sendGoodsId"] = value; }
        }

        public long ProductUnitWeight
        {
            get { return DataConvert.ToLong(entityCus["productUnitWeight"]); }
            set { entityCus["productUnitWeight"] = value; }
        }

        public string FreightType
        {
            get { return DataConvert.ToString(entityCus["freightType"]); }
            set { entityCus["freightType"] = value; }
        }

        public bool IsSkuOffer
        {
            get { return DataConvert.ToBoolean(entityCus["isSkuOffer"]); }
            set { entityCus["isSkuOffer"] = value; }
        }

        public bool IsSkuTradeSupported
        {
            get { return DataConvert.ToBoolean(entityCus["isSkuTradeSupported"]); }
            set { entityCus["isSkuTradeSupported"] = value; }
        }

        public string SkuArray
        {
            get { return DataConvert.ToString(entityCus["skuArray"]); }
            set { entityCus["skuArray"] = value; }
        }

        public int ItemId
        {
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        public bool IsProcessingOffer
        {
            get { return DataConvert.ToBoolean(entityCus["isProcessingOffer"]); }
            set { entityCus["isProcessingOffer"] = value; }
        }

        public bool IsPicAuthOffer
        {
            get { return DataConvert.ToBoolean(entityCus["isPicAuthOffer"]); }
            set { entityCus["isPicAuthOffer"] = value; }
        }

        public bool IsPriceAuthOffer
        {
            get { return DataConvert.ToBoolean(entityCus["isPriceAuthOffer"]); }
            set { entityCus["isPriceAuthOffer"] = value; }
        }

        public string ImageList
        {
            get { return DataConvert.ToString(entityCus["imageList"]); }
            set { entityCus["imageList"] = value; }
        }

        public string ProductFeatureList
        {
            get { return DataConvert.ToString(entityCus["productFeatureList"]); }
            set { entityCus["productFeatureList"] = value; }
        }

        public DateTime CreateTime
        {
            get { return DataConvert.ToDateTime(entityCus["createTime"]); }
            set { entityCus["createTime"] = value; }
        }

        public DateTime ModifyTime
        {
            get { return DataConvert.ToDateTime(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value; }
        }
        #endregion

        /// <summary>
        /// A new instance is built and its constructor store is then replaced by entityCus.Clone().
        /// How deep the copy goes is decided by EntityCustom.Clone.
        /// </summary>
        public Sp_alibabaItem Clone()
        {
            Sp_alibabaItem entity = new Sp_alibabaItem();
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        #region 辅助方法

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_alibabaItem> list, string fieldName,
            char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, so callers must check
            // for null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // The stores are gathered in list order, so the joined values keep the order of the
            // items.
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_alibabaItem> list, string fieldName,
            WrapCharType wrapCharType, bool trim)
        {
            // The same join with ',' as the fixed separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        #endregion

        #region 数据转换

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_alibabaItem> TransDataTableToEntityList(DataTable dt)
        {
            // A table with no rows gives an empty list. A null dt throws at dt.Rows.
            IList<Sp_alibabaItem> list = new List<Sp_alibabaItem>();
            Sp_alibabaItem entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity is made for each row. Reusing one object would make every element
                // of the list the same instance holding the last row.
                entity = new Sp_alibabaItem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each column is stored under its own ColumnName. Columns that match the keys
                    // above fill the typed properties, and others are passed to SetValue as well.
                    // For example, a table with columns id and offerId and 3 rows gives 3 items
                    // with only Id and OfferId set.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }

        #endregion
    }
}
