/*
 * Maps one row of the sp_item table to an entity with many typed properties, each reading and
 * writing one keyed EntityCustom store created in the constructor. Getters turn the stored object
 * into int, string, decimal or DateTime through DataConvert, and setters store the typed value
 * under the exact column key, so mixed-case keys such as "afterSaleId" must be kept as written.
 * Two properties, SellPoint and Sellpoint, share the key "sellPoint" and so always hold the same
 * value. TransDataTableToEntityList, ConnectValuesWithChar and Clone all work on the store
 * directly, not on the properties.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 产品表
    /// </summary>
    public class Sp_item : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_item()
        {
            // Each instance gets its own store tagged with the table name, so two entities built
            // this way never share values.
            entityCus = new EntityCustom("sp_item");//指定表名
        }

        /// <summary>
        /// Single backing store for every column below. Clone assigns this private field on the new
        /// instance directly.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the live store, not a copy, so a change made through it is visible at once
            // in every property.
            get { return entityCus; }
        }

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            // Id and every other getter convert on each read. Nothing is cached, so a later write
            // to the store is always reflected.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// afterSaleId：售后服务编号
        /// </summary>
        public int Aftersaleid
        {
            // The key keeps its mixed case, "afterSaleId", while the property is Aftersaleid. Pass
            // the key, not the property name, to ConnectValuesWithChar.
            get { return DataConvert.ToInt(entityCus["afterSaleId"]); }
            set { entityCus["afterSaleId"] = value; }
        }

        /// <summary>
        /// barcode：条形码
        /// </summary>
        public string Barcode
        {
            get { return DataConvert.ToString(entityCus["barcode"]); }
            set { entityCus["barcode"] = value; }
        }

        /// <summary>
        /// city：所在城市编码
        /// </summary>
        public string City
        {
            // City and Cityname are separate columns: setting one never updates the other, so
            // callers must keep the pair in step.
            get { return DataConvert.ToString(entityCus["city"]); }
            set { entityCus["city"] = value; }
        }

        /// <summary>
        /// cityname：所在城市
        /// </summary>
        public string Cityname
        {
            get { return DataConvert.ToString(entityCus["cityname"]); }
            set { entityCus["cityname"] = value; }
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
        /// crtdate：创建时间
        /// </summary>
        public DateTime Crtdate
        {
            // Stored as DateTime. The getter converts whatever object is in the store, which after
            // TransDataTableToEntityList is the raw cell value.
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// del：删除标记（1为已删除）
        /// </summary>
        public int Del
        {
            // Del is an int flag, so the getter converts to int and does not compare against 1
            // itself.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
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
        /// detailurl：商品详细页地址
        /// </summary>
        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }

        /// <summary>
        /// discount：是否会员打折
        /// </summary>
        public string Discount
        {
            // Discount here is text, unlike the numeric price fields, so no conversion or parsing
            // happens on read.
            get { return DataConvert.ToString(entityCus["discount"]); }
            set { entityCus["discount"] = value; }
        }

        /// <summary>
        /// integrity：数据是否完整（1为完整）
        /// </summary>
        public int Integrity
        {
            // Integrity is an int flag like Del. Checking its value is left to callers.
            get { return DataConvert.ToInt(entityCus["integrity"]); }
            set { entityCus["integrity"] = value; }
        }

        /// <summary>
        /// isautopub：是否自动重发
        /// </summary>
        public string Isautopub
        {
            // Most "is" flags, such as this one and Isrepair, Isreturn, Isrmd, Isticket and
            // Isvirtual, are strings and are stored exactly as given. Only Ispaipainewstock is an
            // int.
            get { return DataConvert.ToString(entityCus["isautopub"]); }
            set { entityCus["isautopub"] = value; }
        }

        /// <summary>
        /// isPaipaiNewStock：是否拍拍新库存
        /// </summary>
        public int Ispaipainewstock
        {
            // Mixed-case key "isPaipaiNewStock". The property name differs in case, so only the
            // key works when naming the column elsewhere.
            get { return DataConvert.ToInt(entityCus["isPaipaiNewStock"]); }
            set { entityCus["isPaipaiNewStock"] = value; }
        }

        /// <summary>
        /// isrepair：是否保修
        /// </summary>
        public string Isrepair
        {
            get { return DataConvert.ToString(entityCus["isrepair"]); }
            set { entityCus["isrepair"] = value; }
        }

        /// <summary>
        /// isreturn：是否支持退货
        /// </summary>
        public string Isreturn
        {
            get { return DataConvert.ToString(entityCus["isreturn"]); }
            set { entityCus["isreturn"] = value; }
        }

        /// <summary>
        /// isrmd：是否橱窗推荐
        /// </summary>
        public string Isrmd
        {
            get { return DataConvert.ToString(entityCus["isrmd"]); }
            set { entityCus["isrmd"] = value; }
        }

        /// <summary>
        /// isticket：是否有发票
        /// </summary>
        public string Isticket
        {
            get { return DataConvert.ToString(entityCus["isticket"]); }
            set { entityCus["isticket"] = value; }
        }

        /// <summary>
        /// isvirtual：是否虚拟商品
        /// </summary>
        public string Isvirtual
        {
            get { return DataConvert.ToString(entityCus["isvirtual"]); }
            set { entityCus["isvirtual"] = value; }
        }

        /// <summary>
        /// kcitemid：库存商品编号
        /// </summary>
        public int Kcitemid
        {
            // Kcitemid and Kcitemname are independent columns. Setting the id does not fill in the
            // name.
            get { return DataConvert.ToInt(entityCus["kcitemid"]); }
            set { entityCus["kcitemid"] = value; }
        }

        /// <summary>
        /// kcitemname：库存商品名称
        /// </summary>
        public string Kcitemname
        {
            get { return DataConvert.ToString(entityCus["kcitemname"]); }
            set { entityCus["kcitemname"] = value; }
        }

        /// <summary>
        /// limitnums：限购数量
        /// </summary>
        public int Limitnums
        {
            // Limitnums is stored as int. No range check is made here, so zero or negative values
            // are stored as given.
            get { return DataConvert.ToInt(entityCus["limitnums"]); }
            set { entityCus["limitnums"] = value; }
        }

        /// <summary>
        /// listtime：上架时间
        /// </summary>
        public DateTime Listtime
        {
            // Listtime and Delisttime are separate DateTime columns, with no ordering enforced
            // between them.
            get { return DataConvert.ToDateTime(entityCus["listtime"]); }
            set { entityCus["listtime"] = value; }
        }

        /// <summary>
        /// modifydate：修改时间
        /// </summary>
        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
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
            // Nums is converted to int on read. Any limit against Limitnums is not checked here.
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }

        /// <summary>
        /// onlinekey：网店中的商品编号
        /// </summary>
        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }

        /// <summary>
        /// onsell：上架方式
        /// </summary>
        public string Onsell
        {
            get { return DataConvert.ToString(entityCus["onsell"]); }
            set { entityCus["onsell"] = value; }
        }

        /// <summary>
        /// onselldate：定时上架日期
        /// </summary>
        public DateTime Onselldate
        {
            // The scheduled date is a DateTime column, but the hour and minute live in the string
            // columns onsellhour and onsellmin. A full time has to be built from all three.
            get { return DataConvert.ToDateTime(entityCus["onselldate"]); }
            set { entityCus["onselldate"] = value; }
        }

        /// <summary>
        /// onsellhour：定时上架小时
        /// </summary>
        public string Onsellhour
        {
            // Kept as a string, so any numeric format or range for the hour is not checked here.
            get { return DataConvert.ToString(entityCus["onsellhour"]); }
            set { entityCus["onsellhour"] = value; }
        }

        /// <summary>
        /// onsellmin：定时上架分钟
        /// </summary>
        public string Onsellmin
        {
            // Kept as a string, like onsellhour, so the minute value is stored without validation.
            get { return DataConvert.ToString(entityCus["onsellmin"]); }
            set { entityCus["onsellmin"] = value; }
        }

        /// <summary>
        /// operatetypes：操作类型
        /// </summary>
        public string Operatetypes
        {
            get { return DataConvert.ToString(entityCus["operatetypes"]); }
            set { entityCus["operatetypes"] = value; }
        }

        /// <summary>
        /// paytype：支付方式
        /// </summary>
        public string Paytype
        {
            get { return DataConvert.ToString(entityCus["paytype"]); }
            set { entityCus["paytype"] = value; }
        }

        /// <summary>
        /// photo：主图
        /// </summary>
        public string Photo
        {
            get { return DataConvert.ToString(entityCus["photo"]); }
            set { entityCus["photo"] = value; }
        }

        /// <summary>
        /// photomodified：主图是否修改
        /// </summary>
        public int Photomodified
        {
            // Photomodified is an int flag stored beside the string Photo. Changing Photo does not
            // touch this flag.
            get { return DataConvert.ToInt(entityCus["photomodified"]); }
            set { entityCus["photomodified"] = value; }
        }

        /// <summary>
        /// price：价格
        /// </summary>
        public decimal Price
        {
            // Price and Pricerise are separate decimal columns. This class never adds one to the
            // other.
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }

        /// <summary>
        /// pricerise：加价幅度
        /// </summary>
        public decimal Pricerise
        {
            get { return DataConvert.ToDecimal(entityCus["pricerise"]); }
            set { entityCus["pricerise"] = value; }
        }

        /// <summary>
        /// province：所在省份编码
        /// </summary>
        public string Province
        {
            // Province and Provincename are independent columns, like City and Cityname.
            get { return DataConvert.ToString(entityCus["province"]); }
            set { entityCus["province"] = value; }
        }

        /// <summary>
        /// provincename：所在省份
        /// </summary>
        public string Provincename
        {
            get { return DataConvert.ToString(entityCus["provincename"]); }
            set { entityCus["provincename"] = value; }
        }

        /// <summary>
        /// repairname：保修说明
        /// </summary>
        public string Repairname
        {
            get { return DataConvert.ToString(entityCus["repairname"]); }
            set { entityCus["repairname"] = value; }
        }

        /// <summary>
        /// sellPoint：卖点
        /// </summary>
        public string SellPoint
        {
            // Shares the key "sellPoint" with Sellpoint below, so a write through either property
            // changes what both return.
            get { return DataConvert.ToString(entityCus["sellPoint"]); }
            set { entityCus["sellPoint"] = value; }
        }

        /// <summary>
        /// selltype：出售方式
        /// </summary>
        public string Selltype
        {
            get { return DataConvert.ToString(entityCus["selltype"]); }
            set { entityCus["selltype"] = value; }
        }

        /// <summary>
        /// selltypename：出售方式名称
        /// </summary>
        public string Selltypename
        {
            get { return DataConvert.ToString(entityCus["selltypename"]); }
            set { entityCus["selltypename"] = value; }
        }

        /// <summary>
        /// shipems：EMS费用
        /// </summary>
        public decimal Shipems
        {
            // Shipems, Shipfast and Shipslow are three separate decimal columns. Nothing here
            // picks one of them based on Shipway.
            get { return DataConvert.ToDecimal(entityCus["shipems"]); }
            set { entityCus["shipems"] = value; }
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
        /// shipslow：平邮费用
        /// </summary>
        public decimal Shipslow
        {
            get { return DataConvert.ToDecimal(entityCus["shipslow"]); }
            set { entityCus["shipslow"] = value; }
        }

        /// <summary>
        /// shiptplid：运费模板编号
        /// </summary>
        public int Shiptplid
        {
            // Shiptplid is an int, while the related Useshiptpl is a string flag. Setting one does
            // not affect the other.
            get { return DataConvert.ToInt(entityCus["shiptplid"]); }
            set { entityCus["shiptplid"] = value; }
        }

        /// <summary>
        /// shipway：运费承担方式
        /// </summary>
        public string Shipway
        {
            // Shipway and Shipwayname are stored separately and are never derived from each other.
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
        /// shopid：店铺编号
        /// </summary>
        public int Shopid
        {
            // Shopid is a single int, while Shopsortids and Shopsortnames below are strings that
            // can hold more than one value in whatever format callers use.
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// shopsortids：店铺分类编号
        /// </summary>
        public string Shopsortids
        {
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
        /// showurl：商品展示地址
        /// </summary>
        public string Showurl
        {
            get { return DataConvert.ToString(entityCus["showurl"]); }
            set { entityCus["showurl"] = value; }
        }

        /// <summary>
        /// size：尺寸
        /// </summary>
        public string Size
        {
            get { return DataConvert.ToString(entityCus["size"]); }
            set { entityCus["size"] = value; }
        }

        /// <summary>
        /// sszgusername：工具箱用户名
        /// </summary>
        public string Sszgusername
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// state：状态
        /// </summary>
        public int State
        {
            // State is an int and is separate from Synchstate. The two are read and written
            // independently.
            get { return DataConvert.ToInt(entityCus["state"]); }
            set { entityCus["state"] = value; }
        }

        /// <summary>
        /// subStock：拍下减库存
        /// </summary>
        public int Substock
        {
            // Mixed-case key "subStock", stored as int.
            get { return DataConvert.ToInt(entityCus["subStock"]); }
            set { entityCus["subStock"] = value; }
        }

        /// <summary>
        /// synchdetail：同步明细
        /// </summary>
        public int Synchdetail
        {
            get { return DataConvert.ToInt(entityCus["synchdetail"]); }
            set { entityCus["synchdetail"] = value; }
        }

        /// <summary>
        /// synchstate：同步状态
        /// </summary>
        public int Synchstate
        {
            get { return DataConvert.ToInt(entityCus["synchstate"]); }
            set { entityCus["synchstate"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // Mixed-case key "sysId". The property name Sysid differs in case.
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// ticketname：发票说明
        /// </summary>
        public string Ticketname
        {
            get { return DataConvert.ToString(entityCus["ticketname"]); }
            set { entityCus["ticketname"] = value; }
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
        /// validdate：有效期
        /// </summary>
        public string Validdate
        {
            // Validdate is a string, not a DateTime, so no date conversion happens on read.
            get { return DataConvert.ToString(entityCus["validdate"]); }
            set { entityCus["validdate"] = value; }
        }

        /// <summary>
        /// weight：重量
        /// </summary>
        public decimal Weight
        {
            // Weight is converted to decimal on every read.
            get { return DataConvert.ToDecimal(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }

        /// <summary>
        /// isbn：图书的ISBN
        /// </summary>
        public string ISBN
        {
            // Uses the same column key "isbn" as Sp_importDefaultValueItem.Isbn, so a
            // ConnectValuesWithChar call on "isbn" works the same way for both entity types.
            get { return DataConvert.ToString(entityCus["isbn"]); }
            set { entityCus["isbn"] = value; }
        }

        /// <summary>
        /// author：图书的作者
        /// </summary>
        public string Author
        {
            // Same column key "author" as Sp_importDefaultValueItem.Author.
            get { return DataConvert.ToString(entityCus["author"]); }
            set { entityCus["author"] = value; }
        }

        /// <summary>
        /// sellPoint：卖点（同 SellPoint）
        /// </summary>
        public string Sellpoint
        {
            // Second property over the key "sellPoint". It always matches SellPoint, since both
            // read and write one slot.
            get { return DataConvert.ToString(entityCus["sellPoint"]); }
            set { entityCus["sellPoint"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_item Clone()
        {
            // The store created by this constructor call is replaced at once by a clone of this
            // one, so how deep the copy goes is decided by EntityCustom.Clone.
            Sp_item newEnt = new Sp_item();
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
        public static string ConnectValuesWithChar(IList<Sp_item> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, and ValuesConnectUtil is never reached. A null
            // element throws at list[i].EntityCustom.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only the stores are passed on, so fieldName is a column key such as "sellPoint",
                // not a property name.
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
        public static string ConnectValuesWithChar(IList<Sp_item> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_item> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_item> res = new List<Sp_item>();
            Sp_item ent = null;
            // A null dt throws on dt.Rows. An empty table gives an empty list rather than null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_item();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its own name, including columns that no property
                    // reads. Database nulls arrive as DBNull.Value and are stored as that.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
