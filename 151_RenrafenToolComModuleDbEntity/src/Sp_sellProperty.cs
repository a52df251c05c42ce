/*
 * Holds one row of the sp_sellProperty table: codes, stock count, regular and sale prices, sale
 * dates and a combination string for one sellable variant. Every property reads and writes a named
 * value in one EntityCustom, and each read is converted through DataConvert to int, decimal,
 * DateTime or string. Rows come from the constructor, which gives the table name, or in bulk from
 * a DataTable, where every column is copied by its name. Clone copies that EntityCustom. The join
 * helpers pass each item's EntityCustom to ValuesConnectUtil, so only stored column values can be
 * joined.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 产品销售属性（库存）表
    /// </summary>
    public class Sp_sellProperty : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_sellProperty()
        {
            // The table name goes into the backing EntityCustom. Clone replaces this object with a
            // clone of the source's, so it is dropped for cloned instances.
            entityCus = new EntityCustom("sp_sellProperty");//指定表名
        }

        /// <summary>
        /// This is the class's only state. Every property below, from barcode to sysId, is a keyed
        /// value in this object.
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
            // The getter converts on every read with DataConvert.ToInt, and the setter stores the
            // int as given under "id".
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// barcode：条形码
        /// </summary>
        public string Barcode
        {
            // Barcode and Code are separate string columns under their own keys. Nothing here
            // keeps them consistent with each other.
            get { return DataConvert.ToString(entityCus["barcode"]); }
            set { entityCus["barcode"] = value; }
        }

        /// <summary>
        /// code：编码
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// neworold：新旧程度
        /// </summary>
        public string Neworold
        {
            get { return DataConvert.ToString(entityCus["neworold"]); }
            set { entityCus["neworold"] = value; }
        }

        /// <summary>
        /// nums：数量
        /// </summary>
        public int Nums
        {
            // Nums is read with DataConvert.ToInt, so it comes back as a whole number. No range is
            // checked on set.
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }

        /// <summary>
        /// price：价格
        /// </summary>
        public decimal Price
        {
            // Price and Saleprice are both decimals read through DataConvert.ToDecimal. Setting
            // one never changes the other.
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }

        /// <summary>
        /// productidtype：产品编号类型
        /// </summary>
        public string Productidtype
        {
            get { return DataConvert.ToString(entityCus["productidtype"]); }
            set { entityCus["productidtype"] = value; }
        }

        /// <summary>
        /// remark：备注
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// saleAttr：销售属性
        /// </summary>
        public string Saleattr
        {
            get { return DataConvert.ToString(entityCus["saleAttr"]); }
            set { entityCus["saleAttr"] = value; }
        }

        /// <summary>
        /// saleprice：促销价
        /// </summary>
        public decimal Saleprice
        {
            get { return DataConvert.ToDecimal(entityCus["saleprice"]); }
            set { entityCus["saleprice"] = value; }
        }

        /// <summary>
        /// salepricebegindate：促销开始时间
        /// </summary>
        public DateTime Salepricebegindate
        {
            // The sale start and end times are independent DateTime columns. Nothing here checks
            // how they relate to each other or to Saleprice.
            get { return DataConvert.ToDateTime(entityCus["salepricebegindate"]); }
            set { entityCus["salepricebegindate"] = value; }
        }

        /// <summary>
        /// salepriceenddate：促销结束时间
        /// </summary>
        public DateTime Salepriceenddate
        {
            get { return DataConvert.ToDateTime(entityCus["salepriceenddate"]); }
            set { entityCus["salepriceenddate"] = value; }
        }

        /// <summary>
        /// sellProInfos：销售属性组合
        /// </summary>
        public string Sellproinfos
        {
            // Sellproinfos is kept as one opaque string, and nothing in this class splits or
            // parses it.
            get { return DataConvert.ToString(entityCus["sellProInfos"]); }
            set { entityCus["sellProInfos"] = value; }
        }

        /// <summary>
        /// shopid：店铺编号
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// skuId：SKU编号
        /// </summary>
        public string Skuid
        {
            // Skuid is a string, unlike the int Id, Itemid, Shopid and Sysid, so it is read with
            // DataConvert.ToString.
            get { return DataConvert.ToString(entityCus["skuId"]); }
            set { entityCus["skuId"] = value; }
        }

        /// <summary>
        /// standardproductid：标准产品编号
        /// </summary>
        public string Standardproductid
        {
            get { return DataConvert.ToString(entityCus["standardproductid"]); }
            set { entityCus["standardproductid"] = value; }
        }

        /// <summary>
        /// state：状态
        /// </summary>
        public int State
        {
            // State is stored and read as an int, and this class gives no meaning to its values.
            get { return DataConvert.ToInt(entityCus["state"]); }
            set { entityCus["state"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_sellProperty Clone()
        {
            Sp_sellProperty newEnt = new Sp_sellProperty();
            // The clone gets its data only through EntityCustom.Clone, since this class has no
            // other fields.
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
        public static string ConnectValuesWithChar(IList<Sp_sellProperty> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null rather than an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Items are added in list order, so that order shows up in the joined text. A null
                // item throws a NullReferenceException.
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
        public static string ConnectValuesWithChar(IList<Sp_sellProperty> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // This overload fixes the separator to ','. For example, fieldName "skuId" over two
            // variants joins their two SKU strings with a comma.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_sellProperty> TransDataTableToEntityList(DataTable dt)
        {
            // Zero rows give an empty list, not null. A null table throws at dt.Rows.
            IList<Sp_sellProperty> res = new List<Sp_sellProperty>();
            Sp_sellProperty ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_sellProperty();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied by ColumnName, whether or not a property reads it,
                    // and a database null is stored as DBNull.Value. For example, a row with
                    // columns price and nums yields an entity whose Price and Nums getters convert
                    // those stored cells.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
