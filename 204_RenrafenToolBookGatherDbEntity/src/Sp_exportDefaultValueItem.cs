/*
 * Holds one row of sp_exportDefaultValueItem, the per-platform default values used when converting
 * items for export. Its typed properties read and write named values in a private EntityCustom and
 * convert on read through DataConvert. Rows arrive through TransDataTableToEntityList, which
 * stores each DataTable column under its column name; the properties then read those keys, so each
 * property's key string must match a returned column. Clone copies the stored values into a new
 * wrapper, and ConnectValuesWithChar joins one field across a list by passing the EntityCustom
 * objects to ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 各平台导出（转换）商品的默认值：类目、所在地、价格、库存、运费等
    /// </summary>
    public class Sp_exportDefaultValueItem : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_exportDefaultValueItem()
        {
            // Binds the new wrapper to the table name; each instance owns a separate EntityCustom.
            entityCus = new EntityCustom("sp_exportDefaultValueItem");//指定表名
        }

        /// <summary>
        /// Kept writable so Clone can swap in the copied data.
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
        /// sysId：平台编号（1淘宝，2拍拍，5亚马逊，9京东）
        /// </summary>
        public int Sysid
        {
            // Keys here use mixed case ("sysId", "sysSortId", "sysSortName") while the later ones
            // are lower case; each string should stay spelled as the column that
            // TransDataTableToEntityList stored.
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// sysSortId：商品类目编号
        /// </summary>
        public int Syssortid
        {
            // Stored as an int alongside the free-text Syssortname; nothing here checks that the
            // two belong together.
            get { return DataConvert.ToInt(entityCus["sysSortId"]); }
            set { entityCus["sysSortId"] = value; }
        }

        /// <summary>
        /// sysSortName：商品类目名称
        /// </summary>
        public string Syssortname
        {
            get { return DataConvert.ToString(entityCus["sysSortName"]); }
            set { entityCus["sysSortName"] = value; }
        }

        /// <summary>
        /// province：所在省编码
        /// </summary>
        public string Province
        {
            // Province and city each come as a code plus a display name under separate keys, and
            // the wrapper keeps them independent.
            get { return DataConvert.ToString(entityCus["province"]); }
            set { entityCus["province"] = value; }
        }

        /// <summary>
        /// provincename：所在省
        /// </summary>
        public string Provincename
        {
            get { return DataConvert.ToString(entityCus["provincename"]); }
            set { entityCus["provincename"] = value; }
        }

        /// <summary>
        /// city：所在市编码
        /// </summary>
        public string City
        {
            get { return DataConvert.ToString(entityCus["city"]); }
            set { entityCus["city"] = value; }
        }

        /// <summary>
        /// cityname：所在市
        /// </summary>
        public string Cityname
        {
            get { return DataConvert.ToString(entityCus["cityname"]); }
            set { entityCus["cityname"] = value; }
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
        /// pricerise：价格浮动（百分比，正为加价）
        /// </summary>
        public decimal Pricerise
        {
            // Only converts the stored value to decimal; no percentage arithmetic happens here, so
            // applying the sign and scale rule in the summary is left to the code that reads it.
            get { return DataConvert.ToDecimal(entityCus["pricerise"]); }
            set { entityCus["pricerise"] = value; }
        }

        /// <summary>
        /// discount：折扣
        /// </summary>
        public string Discount
        {
            // Discount is a string, unlike the decimal Pricerise, so its stored text is returned
            // unparsed.
            get { return DataConvert.ToString(entityCus["discount"]); }
            set { entityCus["discount"] = value; }
        }

        /// <summary>
        /// nums：库存
        /// </summary>
        public int Nums
        {
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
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
        /// shipslow：平邮费用
        /// </summary>
        public decimal Shipslow
        {
            // The three postage amounts are decimal and independent of Shiptplid and Useshiptpl;
            // this class does not choose between template and fixed fees.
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
        /// shiptplid：运费模板编号
        /// </summary>
        public int Shiptplid
        {
            get { return DataConvert.ToInt(entityCus["shiptplid"]); }
            set { entityCus["shiptplid"] = value; }
        }

        /// <summary>
        /// useshiptpl：是否使用运费模板
        /// </summary>
        public string Useshiptpl
        {
            // A string flag rather than bool, so its stored text is returned as-is.
            get { return DataConvert.ToString(entityCus["useshiptpl"]); }
            set { entityCus["useshiptpl"] = value; }
        }

        /// <summary>
        /// customcode：商家编码的前缀
        /// </summary>
        public string Customcode
        {
            get { return DataConvert.ToString(entityCus["customcode"]); }
            set { entityCus["customcode"] = value; }
        }

        /// <summary>
        /// forbiddenterm：违禁词（逗号分隔，书名含有时不转换）
        /// </summary>
        public string Forbiddenterm
        {
            // Returned as one string; no splitting on commas or matching against book names is
            // done here.
            get { return DataConvert.ToString(entityCus["forbiddenterm"]); }
            set { entityCus["forbiddenterm"] = value; }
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
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_exportDefaultValueItem Clone()
        {
            Sp_exportDefaultValueItem newEnt = new Sp_exportDefaultValueItem();
            // The constructor's fresh EntityCustom is thrown away and replaced by whatever
            // entityCus.Clone() returns for this record.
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
        public static string ConnectValuesWithChar(IList<Sp_exportDefaultValueItem> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list before any work, so callers must test for null
            // instead of an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Collects each item's EntityCustom in the same order as the list; a list of four
                // defaults passes four objects to ValuesConnectUtil.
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
        public static string ConnectValuesWithChar(IList<Sp_exportDefaultValueItem> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to ',' and otherwise behaves like the overload above, including
            // the null result on empty input.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_exportDefaultValueItem> TransDataTableToEntityList(DataTable dt)
        {
            // dt must be non-null because dt.Rows is used unchecked; zero rows return an empty
            // list.
            IList<Sp_exportDefaultValueItem> res = new List<Sp_exportDefaultValueItem>();
            Sp_exportDefaultValueItem ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_exportDefaultValueItem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its ColumnName, DBNull.Value included, so one row
                    // of 22 columns triggers 22 SetValue calls on a single entity.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
