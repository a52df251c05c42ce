/*
 * Wraps one row of the sp_alibabaItem table: listing details for one product, tied to a product by
 * itemId and to an offer by offerId. All properties read and write named columns in a single
 * EntityCustom store, each converted through DataConvert to its own type (int, long, bool, decimal
 * or string). TransDataTableToEntityList fills one store per DataTable row. Clone copies an
 * instance by copying its store. ConnectValuesWithChar joins one column across a list through
 * ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 阿里巴巴产品信息表
    /// </summary>
    public class Sp_alibabaItem : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_alibabaItem()
        {
            // Binds the store to the table name sp_alibabaItem; column values are added later by
            // setters or by loading.
            entityCus = new EntityCustom("sp_alibabaItem");//指定表名
        }

        /// <summary>
        /// Sole holder of column data. Each getter reads it afresh, so a change made through the
        /// store is seen by the matching property at once.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// amount：可售数量
        /// </summary>
        public int Amount
        {
            // Reads "amount". Amountonsale below reads a separate key, so the two values are
            // stored and read independently.
            get { return DataConvert.ToInt(entityCus["amount"]); }
            set { entityCus["amount"] = value; }
        }

        /// <summary>
        /// amountonsale：可售数量
        /// </summary>
        public int Amountonsale
        {
            // Independent of Amount: its own key "amountonsale", converted to int on each read.
            get { return DataConvert.ToInt(entityCus["amountonsale"]); }
            set { entityCus["amountonsale"] = value; }
        }

        /// <summary>
        /// freighttemplateid：运费模板编号
        /// </summary>
        public int Freighttemplateid
        {
            get { return DataConvert.ToInt(entityCus["freighttemplateid"]); }
            set { entityCus["freighttemplateid"] = value; }
        }

        /// <summary>
        /// isOfferSupportOnlineTrade：是否支持网上交易
        /// </summary>
        public bool Isoffersupportonlinetrade
        {
            // Read through DataConvert.ToBoolean, so the store may hold a bool from a setter or
            // another object type from a loaded DataTable cell. The same applies to the other Is
            // properties below.
            get { return DataConvert.ToBoolean(entityCus["isOfferSupportOnlineTrade"]); }
            set { entityCus["isOfferSupportOnlineTrade"] = value; }
        }

        /// <summary>
        /// isPicAuthOffer：是否图片授权
        /// </summary>
        public bool Ispicauthoffer
        {
            get { return DataConvert.ToBoolean(entityCus["isPicAuthOffer"]); }
            set { entityCus["isPicAuthOffer"] = value; }
        }

        /// <summary>
        /// isPriceAuthOffer：是否价格授权
        /// </summary>
        public bool Ispriceauthoffer
        {
            get { return DataConvert.ToBoolean(entityCus["isPriceAuthOffer"]); }
            set { entityCus["isPriceAuthOffer"] = value; }
        }

        /// <summary>
        /// isProcessingOffer：是否加工定制
        /// </summary>
        public bool Isprocessingoffer
        {
            get { return DataConvert.ToBoolean(entityCus["isProcessingOffer"]); }
            set { entityCus["isProcessingOffer"] = value; }
        }

        /// <summary>
        /// isSkuOffer：是否SKU商品
        /// </summary>
        public bool Isskuoffer
        {
            get { return DataConvert.ToBoolean(entityCus["isSkuOffer"]); }
            set { entityCus["isSkuOffer"] = value; }
        }

        /// <summary>
        /// isSkuTradeSupported：是否支持SKU交易
        /// </summary>
        public bool Isskutradesupported
        {
            get { return DataConvert.ToBoolean(entityCus["isSkuTradeSupported"]); }
            set { entityCus["isSkuTradeSupported"] = value; }
        }

        /// <summary>
        /// isSupportMix：是否支持混批
        /// </summary>
        public bool Issupportmix
        {
            get { return DataConvert.ToBoolean(entityCus["isSupportMix"]); }
            set { entityCus["isSupportMix"] = value; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            // Reads "itemId", which ties this row to a product item number as an int.
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// offerId：1688商品编号
        /// </summary>
        public long Offerid
        {
            // Read as a long through DataConvert.ToLong, unlike the int identifiers here, so the
            // column can carry values beyond the int range.
            get { return DataConvert.ToLong(entityCus["offerId"]); }
            set { entityCus["offerId"] = value; }
        }

        /// <summary>
        /// postcategryid：发布类目编号
        /// </summary>
        public int Postcategryid
        {
            get { return DataConvert.ToInt(entityCus["postcategryid"]); }
            set { entityCus["postcategryid"] = value; }
        }

        /// <summary>
        /// priceRanges：价格区间
        /// </summary>
        public string Priceranges
        {
            // Held as one string; this class does not parse or check the ranges it contains.
            get { return DataConvert.ToString(entityCus["priceRanges"]); }
            set { entityCus["priceRanges"] = value; }
        }

        /// <summary>
        /// productFeatureList：产品属性列表
        /// </summary>
        public string Productfeaturelist
        {
            // Kept as a single string; any list structure inside it is left to callers.
            get { return DataConvert.ToString(entityCus["productFeatureList"]); }
            set { entityCus["productFeatureList"] = value; }
        }

        /// <summary>
        /// productUnitWeight：单位重量
        /// </summary>
        public long Productunitweight
        {
            // Uses long, like Offerid, rather than int.
            get { return DataConvert.ToLong(entityCus["productUnitWeight"]); }
            set { entityCus["productUnitWeight"] = value; }
        }

        /// <summary>
        /// sendGoodsId：发货地址编号
        /// </summary>
        public int Sendgoodsid
        {
            get { return DataConvert.ToInt(entityCus["sendGoodsId"]); }
            set { entityCus["sendGoodsId"] = value; }
        }

        /// <summary>
        /// skuArray：SKU列表
        /// </summary>
        public string Skuarray
        {
            // The SKU list is kept as one string with no parsing here.
            get { return DataConvert.ToString(entityCus["skuArray"]); }
            set { entityCus["skuArray"] = value; }
        }

        /// <summary>
        /// subject：标题
        /// </summary>
        public string Subject
        {
            get { return DataConvert.ToString(entityCus["subject"]); }
            set { entityCus["subject"] = value; }
        }

        /// <summary>
        /// termofferprocess：信息有效期
        /// </summary>
        public int Termofferprocess
        {
            get { return DataConvert.ToInt(entityCus["termofferprocess"]); }
            set { entityCus["termofferprocess"] = value; }
        }

        /// <summary>
        /// unitprice：单价
        /// </summary>
        public decimal Unitprice
        {
            // Converted with DataConvert.ToDecimal, so the price stays in decimal rather than a
            // floating type.
            get { return DataConvert.ToDecimal(entityCus["unitprice"]); }
            set { entityCus["unitprice"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_alibabaItem Clone()
        {
            Sp_alibabaItem newEnt = new Sp_alibabaItem();
            // The constructor's store is replaced at once by entityCus.Clone(), so the copy has
            // the source's table name and whatever values that call copies.
            newEnt.entityCus = this.entityCus.Clone();
            return newEnt;
        }

        /// <summary>
        /// 转换列表中的制定字段进行连接
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">字段名</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">字符封装</param>
        /// <param name="trim">是否去掉两端的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sp_alibabaItem> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null without reaching ValuesConnectUtil.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Keeps the list order. Every element must be non-null, because its EntityCustom
                // is read directly.
                entList.Add(list[i].EntityCustom);
            }
            return Renrafen.CommonUtil.ValuesConnectUtil.ConnectValuesWithChar(entList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 转换列表中的制定字段进行连接
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">字段名</param>
        /// <param name="wrapCharType">字符封装</param>
        /// <param name="trim">是否去掉两端的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sp_alibabaItem> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the full overload with ',' as the connector.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_alibabaItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_alibabaItem> res = new List<Sp_alibabaItem>();
            Sp_alibabaItem ent = null;
            // dt must not be null. With zero rows the result is an empty list rather than null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_alibabaItem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies each column under its own name, keeping columns that no property
                    // reads. The cell object is stored as is, and typed conversion waits for the
                    // getters.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
