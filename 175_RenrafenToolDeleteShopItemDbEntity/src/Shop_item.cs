/*
 * Row entity for the shop_item table, which holds items downloaded from a shop. Every property
 * reads and writes one column through the EntityCustom created in the constructor, which is bound
 * to the table name. Getters convert the stored value with DataConvert to the property's type, and
 * setters store the given value under the same key. The column keys must match the columns created
 * in UpdateDbSql, including casing such as shopId and onlineKey.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.DeleteShopItem.DbEntity
{
    /// <summary>
    /// 店铺商品表：从店铺下载的在售、库存商品列表
    /// </summary>
    public class Shop_item : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Shop_item()
        {
            // The table name ties this entity to shop_item; every column key below is read from
            // and written to this same object.
            entityCus = new EntityCustom("shop_item");//指定表名
        }

        /// <summary>
        /// Assigned only in the constructor, so all properties share one row store for the life of
        /// the instance.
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
            // id is an IDENTITY(1,1) column in the table, so the database numbers new rows from 1
            // upwards.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// name：商品名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// code：商家编码
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// shopId：店铺编号
        /// </summary>
        public int Shopid
        {
            // The key is shopId with a capital I, matching the column, even though the property is
            // spelled Shopid.
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        /// <summary>
        /// onlineKey：线上商品编号（淘宝 num_iid）
        /// </summary>
        public string Onlinekey
        {
            // Kept as a string column, nvarchar(255), not as a number.
            get { return DataConvert.ToString(entityCus["onlineKey"]); }
            set { entityCus["onlineKey"] = value; }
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
        /// listtime：上架时间
        /// </summary>
        public DateTime Listtime
        {
            // listtime and delisttime are nullable datetime columns. The getter always yields a
            // DateTime, so what an empty column becomes depends on DataConvert.ToDateTime.
            get { return DataConvert.ToDateTime(entityCus["listtime"]); }
            set { entityCus["listtime"] = value; }
        }

        /// <summary>
        /// delisttime：下架时间
        /// </summary>
        public DateTime Delisttime
        {
            get { return DataConvert.ToDateTime(entityCus["delisttime"]); }
            set { entityCus["delisttime"] = value; }
        }

        /// <summary>
        /// state：状态：1 出售中，0 仓库中，9 已售完，-1 违规下架
        /// </summary>
        public int State
        {
            // These are plain int codes with no enum, so callers compare against the literal
            // numbers.
            get { return DataConvert.ToInt(entityCus["state"]); }
            set { entityCus["state"] = value; }
        }

        /// <summary>
        /// onsell：上架方式：0 立即，1 定时，2 放入仓库
        /// </summary>
        public string Onsell
        {
            // A string code, not an int, so comparisons are against "0", "1" or "2". The timed
            // date, hour and minute columns belong to the timed mode.
            get { return DataConvert.ToString(entityCus["onsell"]); }
            set { entityCus["onsell"] = value; }
        }

        /// <summary>
        /// onselldate：定时上架日期
        /// </summary>
        public DateTime Onselldate
        {
            get { return DataConvert.ToDateTime(entityCus["onselldate"]); }
            set { entityCus["onselldate"] = value; }
        }

        /// <summary>
        /// onsellhour：定时上架小时
        /// </summary>
        public string Onsellhour
        {
            // Hour and minute are separate text columns, apart from the date held in onselldate.
            get { return DataConvert.ToString(entityCus["onsellhour"]); }
            set { entityCus["onsellhour"] = value; }
        }

        /// <summary>
        /// onsellmin：定时上架分钟
        /// </summary>
        public string Onsellmin
        {
            get { return DataConvert.ToString(entityCus["onsellmin"]); }
            set { entityCus["onsellmin"] = value; }
        }

        /// <summary>
        /// shopsortids：店铺分类编号
        /// </summary>
        public string Shopsortids
        {
            // Category ids and names are stored in two separate text columns and set
            // independently.
            get { return DataConvert.ToString(entityCus["shopsortids"]); }
            set { entityCus["shopsortids"] = value; }
        }

        /// <summary>
        /// shopsortnames：店铺分类名称
        /// </summary>
        public string Shopsortnames
        {
            get { return DataConvert.ToString(entityCus["shopsortnames"]); }
            set { entityCus["shopsortnames"] = value; }
        }

        /// <summary>
        /// syssortkeys：类目编号（平台 cid）
        /// </summary>
        public string Syssortkeys
        {
            // The platform category key is text, while the local category id below is an int
            // column.
            get { return DataConvert.ToString(entityCus["syssortkeys"]); }
            set { entityCus["syssortkeys"] = value; }
        }

        /// <summary>
        /// syssortid：类目编号（本地）
        /// </summary>
        public int Syssortid
        {
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
        }

        /// <summary>
        /// syssortname：类目名称
        /// </summary>
        public string Syssortname
        {
            get { return DataConvert.ToString(entityCus["syssortname"]); }
            set { entityCus["syssortname"] = value; }
        }

        /// <summary>
        /// photo：主图
        /// </summary>
        public string Photo
        {
            // photo and showurl allow 500 characters; the other text columns allow 255.
            get { return DataConvert.ToString(entityCus["photo"]); }
            set { entityCus["photo"] = value; }
        }

        /// <summary>
        /// isrmd：是否推荐
        /// </summary>
        public string Isrmd
        {
            get { return DataConvert.ToString(entityCus["isrmd"]); }
            set { entityCus["isrmd"] = value; }
        }

        /// <summary>
        /// nums：数量
        /// </summary>
        public int Nums
        {
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }

        /// <summary>
        /// price：价格
        /// </summary>
        public decimal Price
        {
            // price and the three shipping fees are decimal(18,2) in the table, so stored amounts
            // keep two decimal places.
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }

        /// <summary>
        /// validdate：有效期
        /// </summary>
        public string Validdate
        {
            get { return DataConvert.ToString(entityCus["validdate"]); }
            set { entityCus["validdate"] = value; }
        }

        /// <summary>
        /// showurl：商品展示地址
        /// </summary>
        public string Showurl
        {
            get { return DataConvert.ToString(entityCus["showurl"]); }
            set { entityCus["showurl"] = value; }
        }

        /// <summary>
        /// shipway：运费承担方式
        /// </summary>
        public string Shipway
        {
            get { return DataConvert.ToString(entityCus["shipway"]); }
            set { entityCus["shipway"] = value; }
        }

        /// <summary>
        /// shipwayname：运费承担方式名称
        /// </summary>
        public string Shipwayname
        {
            get { return DataConvert.ToString(entityCus["shipwayname"]); }
            set { entityCus["shipwayname"] = value; }
        }

        /// <summary>
        /// useshiptpl：是否使用运费模板
        /// </summary>
        public string Useshiptpl
        {
            get { return DataConvert.ToString(entityCus["useshiptpl"]); }
            set { entityCus["useshiptpl"] = value; }
        }

        /// <summary>
        /// shiptplid：运费模板编号
        /// </summary>
        public int Shiptplid
        {
            // The template id is an int column, separate from the string flag useshiptpl.
            get { return DataConvert.ToInt(entityCus["shiptplid"]); }
            set { entityCus["shiptplid"] = value; }
        }

        /// <summary>
        /// shipslow：平邮费用
        /// </summary>
        public decimal Shipslow
        {
            get { return DataConvert.ToDecimal(entityCus["shipslow"]); }
            set { entityCus["shipslow"] = value; }
        }

        /// <summary>
        /// shipfast：快递费用
        /// </summary>
        public decimal Shipfast
        {
            get { return DataConvert.ToDecimal(entityCus["shipfast"]); }
            set { entityCus["shipfast"] = value; }
        }

        /// <summary>
        /// shipems：EMS费用
        /// </summary>
        public decimal Shipems
        {
            get { return DataConvert.ToDecimal(entityCus["shipems"]); }
            set { entityCus["shipems"] = value; }
        }

        /// <summary>
        /// del：删除标记：1 已删除
        /// </summary>
        public int Del
        {
            // An int flag column; nothing in this entity removes rows.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// modifydate：修改时间
        /// </summary>
        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }
    }
}
