/*
 * Represents one row of sys_operateContent as an entity whose columns are all stored in one
 * EntityCustom keyed by column name. Each typed property is a thin view over one key: the getter
 * converts the stored object through DataConvert to int, string, bool or DateTime, and the setter
 * writes the value back under the same key. TransDataTableToEntityList fills fresh entities column
 * by column from a DataTable. ConnectValuesWithChar hands the entities' containers to
 * ValuesConnectUtil so that one field can be joined across a whole list.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 操作内容表
    /// </summary>
    public class Sys_operateContent : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_operateContent()
        {
            // Every instance starts with a container named for sys_operateContent. Clone later
            // replaces it, while TransDataTableToEntityList fills it column by column.
            entityCus = new EntityCustom("sys_operateContent");//指定表名
        }

        /// <summary>
        /// Shared by all the properties below. Clone reassigns it on a new instance, which is why
        /// it cannot be readonly.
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
        /// id
        /// </summary>
        public int Id
        {
            // The setter stores the boxed int under the lowercase key id.
            // TransDataTableToEntityList stores values under each column's ColumnName, so this key
            // must match the column name for loaded rows to show up here.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// contenttype
        /// </summary>
        public int Contenttype
        {
            get { return DataConvert.ToInt(entityCus["contenttype"]); }
            set { entityCus["contenttype"] = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// code
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// enumcode
        /// </summary>
        public string Enumcode
        {
            get { return DataConvert.ToString(entityCus["enumcode"]); }
            set { entityCus["enumcode"] = value; }
        }

        /// <summary>
        /// tablename
        /// </summary>
        public string Tablename
        {
            get { return DataConvert.ToString(entityCus["tablename"]); }
            set { entityCus["tablename"] = value; }
        }

        /// <summary>
        /// fieldname
        /// </summary>
        public string Fieldname
        {
            get { return DataConvert.ToString(entityCus["fieldname"]); }
            set { entityCus["fieldname"] = value; }
        }

        /// <summary>
        /// isaddr
        /// </summary>
        public bool Isaddr
        {
            // The setter stores the bool as given. After loading, though, the stored object is
            // whatever the DataTable cell held, and it is passed through DataConvert.ToBoolean on
            // every read.
            get { return DataConvert.ToBoolean(entityCus["isaddr"]); }
            set { entityCus["isaddr"] = value; }
        }

        /// <summary>
        /// addrlevel
        /// </summary>
        public int Addrlevel
        {
            get { return DataConvert.ToInt(entityCus["addrlevel"]); }
            set { entityCus["addrlevel"] = value; }
        }

        /// <summary>
        /// isprdsort
        /// </summary>
        public bool Isprdsort
        {
            get { return DataConvert.ToBoolean(entityCus["isprdsort"]); }
            set { entityCus["isprdsort"] = value; }
        }

        /// <summary>
        /// iskey
        /// </summary>
        public bool Iskey
        {
            get { return DataConvert.ToBoolean(entityCus["iskey"]); }
            set { entityCus["iskey"] = value; }
        }

        /// <summary>
        /// isprdproperty
        /// </summary>
        public bool Isprdproperty
        {
            get { return DataConvert.ToBoolean(entityCus["isprdproperty"]); }
            set { entityCus["isprdproperty"] = value; }
        }

        /// <summary>
        /// isstate
        /// </summary>
        public bool Isstate
        {
            get { return DataConvert.ToBoolean(entityCus["isstate"]); }
            set { entityCus["isstate"] = value; }
        }

        /// <summary>
        /// usescope
        /// </summary>
        public int Usescope
        {
            get { return DataConvert.ToInt(entityCus["usescope"]); }
            set { entityCus["usescope"] = value; }
        }

        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime Modifytime
        {
            // The conversion to DateTime happens on each read, not at load time, because the
            // loader stores the raw cell value.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// needspecialope
        /// </summary>
        public bool Needspecialope
        {
            get { return DataConvert.ToBoolean(entityCus["needspecialope"]); }
            set { entityCus["needspecialope"] = value; }
        }

        /// <summary>
        /// needspecialgather
        /// </summary>
        public bool Needspecialgather
        {
            get { return DataConvert.ToBoolean(entityCus["needspecialgather"]); }
            set { entityCus["needspecialgather"] = value; }
        }

        /// <summary>
        /// del
        /// </summary>
        public int Del
        {
            // Del is an int rather than a bool like the flags above, so it holds any integer the
            // column supplies.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// isdistrict
        /// </summary>
        public bool Isdistrict
        {
            get { return DataConvert.ToBoolean(entityCus["isdistrict"]); }
            set { entityCus["isdistrict"] = value; }
        }

        /// <summary>
        /// districtlevel
        /// </summary>
        public int Districtlevel
        {
            get { return DataConvert.ToInt(entityCus["districtlevel"]); }
            set { entityCus["districtlevel"] = value; }
        }

        /// <summary>
        /// needsplit
        /// </summary>
        public bool Needsplit
        {
            get { return DataConvert.ToBoolean(entityCus["needsplit"]); }
            set { entityCus["needsplit"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_operateContent Clone()
        {
            Sys_operateContent newEnt = new Sys_operateContent();
            // The container built by the new entity's constructor is replaced by a clone of this
            // one's, so table name and values both come from EntityCustom.Clone.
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
        public static string ConnectValuesWithChar(IList<Sys_operateContent> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, when the list is null or has no items. Otherwise
            // the containers are gathered in list order and passed on.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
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
        public static string ConnectValuesWithChar(IList<Sys_operateContent> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma. In every other respect it behaves like the
            // five-argument overload, including returning null for a null or empty list.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_operateContent> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_operateContent> res = new List<Sys_operateContent>();
            Sys_operateContent ent = null;
            // A null table throws when Rows is read, and a table with no rows gives an empty list.
            // For example, a table of 3 rows and 4 columns makes 3 entities and 12 SetValue calls.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_operateContent();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied, including ones with no typed property. Values are
                    // stored under the DataTable's ColumnName, so a property sees a value only
                    // when that name matches its key.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
