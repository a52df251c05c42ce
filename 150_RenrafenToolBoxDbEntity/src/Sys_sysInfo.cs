/*
 * Wraps one row of the sys_sysInfo table as a typed object whose properties keep no values of
 * their own: each one reads or writes a named entry in a single EntityCustom store and converts on
 * read through DataConvert. Rows come in through TransDataTableToEntityList, which copies every
 * DataTable column by name into a fresh instance. Rows leave through the EntityCustom property
 * that BaseEntity exposes. Clone swaps in a copy of the store, and the two ConnectValuesWithChar
 * overloads pass the stores of a list to ValuesConnectUtil to join one field's values into a
 * string.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统（平台）信息表
    /// </summary>
    public class Sys_sysInfo : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_sysInfo()
        {
            // The table name is fixed here once. Every later property read or write goes through
            // this store, so it must exist before any property is touched.
            entityCus = new EntityCustom("sys_sysInfo");//指定表名
        }

        /// <summary>
        /// Backing store for every column value; it is assigned only here in the constructor and in
        /// Clone.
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
            // Reads and writes go straight to the "id" entry with nothing cached. A value stored
            // through EntityCustom.SetValue, as the DataTable loader does, therefore shows up
            // here, provided the key matches the column name the row was loaded with.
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
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// url：地址
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        /// <summary>
        /// remark
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime Modifytime
        {
            // A loaded row may have put DBNull here for a null column; what comes back then is
            // decided entirely by DataConvert.ToDateTime.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// issys
        /// </summary>
        public bool Issys
        {
            get { return DataConvert.ToBoolean(entityCus["issys"]); }
            set { entityCus["issys"] = value; }
        }

        /// <summary>
        /// loginurl
        /// </summary>
        public string Loginurl
        {
            get { return DataConvert.ToString(entityCus["loginurl"]); }
            set { entityCus["loginurl"] = value; }
        }

        /// <summary>
        /// errloginurl
        /// </summary>
        public string Errloginurl
        {
            get { return DataConvert.ToString(entityCus["errloginurl"]); }
            set { entityCus["errloginurl"] = value; }
        }

        /// <summary>
        /// loginurlkey
        /// </summary>
        public string Loginurlkey
        {
            get { return DataConvert.ToString(entityCus["loginurlkey"]); }
            set { entityCus["loginurlkey"] = value; }
        }

        /// <summary>
        /// manageurl
        /// </summary>
        public string Manageurl
        {
            get { return DataConvert.ToString(entityCus["manageurl"]); }
            set { entityCus["manageurl"] = value; }
        }

        /// <summary>
        /// del
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// prdurl
        /// </summary>
        public string Prdurl
        {
            get { return DataConvert.ToString(entityCus["prdurl"]); }
            set { entityCus["prdurl"] = value; }
        }

        /// <summary>
        /// orderurl
        /// </summary>
        public string Orderurl
        {
            get { return DataConvert.ToString(entityCus["orderurl"]); }
            set { entityCus["orderurl"] = value; }
        }

        /// <summary>
        /// sucloginurl
        /// </summary>
        public string Sucloginurl
        {
            get { return DataConvert.ToString(entityCus["sucloginurl"]); }
            set { entityCus["sucloginurl"] = value; }
        }

        /// <summary>
        /// isnew
        /// </summary>
        public int Isnew
        {
            get { return DataConvert.ToInt(entityCus["isnew"]); }
            set { entityCus["isnew"] = value; }
        }

        /// <summary>
        /// complainurlreceived
        /// </summary>
        public string Complainurlreceived
        {
            get { return DataConvert.ToString(entityCus["complainurlreceived"]); }
            set { entityCus["complainurlreceived"] = value; }
        }

        /// <summary>
        /// complainurlposted
        /// </summary>
        public string Complainurlposted
        {
            get { return DataConvert.ToString(entityCus["complainurlposted"]); }
            set { entityCus["complainurlposted"] = value; }
        }

        /// <summary>
        /// orderproducturl
        /// </summary>
        public string Orderproducturl
        {
            get { return DataConvert.ToString(entityCus["orderproducturl"]); }
            set { entityCus["orderproducturl"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_sysInfo Clone()
        {
            // The constructor gives the copy its own store, which is then replaced by the clone of
            // this one. The table name and every value come from EntityCustom.Clone, and none are
            // copied here one by one.
            Sys_sysInfo newEnt = new Sys_sysInfo();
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
        public static string ConnectValuesWithChar(IList<Sys_sysInfo> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list yields null rather than an empty string, so callers must check
            // the result before using it.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // ValuesConnectUtil receives only the stores together with fieldName, so the
                // entity's property names such as Id play no part in choosing the field.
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
        public static string ConnectValuesWithChar(IList<Sys_sysInfo> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType = Renrafen.CommonUtil.WrapCharType.NoWrap, bool trim = false)
        {
            // Pins the separator to a comma. With the defaults, ConnectValuesWithChar(list, "id")
            // joins with ',' and does no wrapping or trimming. Of the entities here, only this
            // overload has default parameters.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysInfo> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list, while a null dt throws NullReferenceException at
            // dt.Rows.
            IList<Sys_sysInfo> res = new List<Sys_sysInfo>();
            Sys_sysInfo ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_sysInfo();
                // Every column is copied, including ones no property reads, and each value goes in
                // as the row holds it. For example, a table with 2 rows and 3 columns produces 2
                // entities after 6 SetValue calls.
                foreach (DataColumn dc in dt.Columns)
                {
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
