/*
 * Carries one sp_sellProperty row, the widest table here with prices, sale dates, quantity and SKU
 * columns, inside an EntityCustom keyed by column name. Each typed property converts its column
 * with DataConvert when read and writes the raw value back, so prices stay decimal and dates stay
 * DateTime in the store. Rows come in through TransDataTableToEntityList, are copied with Clone,
 * and are joined by column through ConnectValuesWithChar, all of which work on the store rather
 * than on the properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_sellProperty表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_sellProperty : BaseEntity
    {
        /// <summary>
        /// Only state of the entity; every column value is read from and written to it.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_sellProperty()
        {
            // Ties the store to the sp_sellProperty table by name.
            entityCus = new EntityCustom("sp_sellProperty");
        }

        public override EntityCustom EntityCustom
        {
            // Returns the store itself, so SetValue calls through it land in this entity.
            get { return entityCus; }
        }

        #region 属性

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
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
            // Read as an int through ToInt; the setter stores whatever int is given, negative
            // included, since nothing here checks range.
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }

        /// <summary>
        /// price：价格
        /// </summary>
        public decimal Price
        {
            // Money columns use decimal on both sides, so the setter stores a decimal and the
            // getter converts back with ToDecimal instead of going through a floating type.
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
            // Stored separately from Price; nothing in this class relates the two prices.
            get { return DataConvert.ToDecimal(entityCus["saleprice"]); }
            set { entityCus["saleprice"] = value; }
        }

        /// <summary>
        /// salepricebegindate：促销开始时间
        /// </summary>
        public DateTime Salepricebegindate
        {
            // The begin and end dates are independent columns; this class neither orders them nor
            // checks them against each other.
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
            // Unlike the other id columns, skuId is read as a string, so it is not converted to a
            // number.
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
            // State is a plain int; the class attaches no meaning to its values.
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

        #endregion

        public Sp_sellProperty Clone()
        {
            Sp_sellProperty entity = new Sp_sellProperty();
            // The copy is created through the constructor, then its store is swapped for a clone
            // of this one.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_sellProperty> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                // Null and empty lists both short-circuit to null before any store is collected.
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Gathers the stores in list order; a null element throws at this point.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_sellProperty> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma and otherwise forwards every argument.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_sellProperty> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_sellProperty> list = new List<Sp_sellProperty>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_sellProperty entity = new Sp_sellProperty();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each cell is stored under its column name as returned by the DataRow
                    // indexer, so database nulls are kept as DBNull.Value and converted only when
                    // a property reads them.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            // A table with no rows yields an empty list, while a null dt throws when its Rows are
            // read.
            return list;
        }
    }
}
