/*
 * Maps one row of the sys_shopSort table onto typed properties backed by one EntityCustom named
 * for the table. Properties convert on read with DataConvert and store raw values on write.
 * Parent, Parentid, Path and Sortlevels are separate columns, and setting one never updates
 * another. Isdelete and Isupload are int flags, not bool. The static helpers build entities from a
 * DataTable row by row and join one field's values across a list through ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 店铺分类表
    /// </summary>
    public class Sys_shopSort : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_shopSort()
        {
            // The table name is fixed here. Clone replaces this object with a cloned one
            // afterwards.
            entityCus = new EntityCustom("sys_shopSort");//指定表名
        }

        /// <summary>
        /// The sole store for every property of this entity, also exposed through the EntityCustom
        /// override.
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
        /// apikey：网店中的类目编号
        /// </summary>
        public string Apikey
        {
            get { return DataConvert.ToString(entityCus["apikey"]); }
            set { entityCus["apikey"] = value; }
        }

        /// <summary>
        /// crtdate：创建时间
        /// </summary>
        public DateTime? Crtdate
        {
            // Declared DateTime? while read through DataConvert.ToDateTime. Assigning null writes
            // null under "crtdate".
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// isDelete：是否删除
        /// </summary>
        public int Isdelete
        {
            // The key is "isDelete" in mixed case. The value is an int read with
            // DataConvert.ToInt, so callers compare numbers, not booleans.
            get { return DataConvert.ToInt(entityCus["isDelete"]); }
            set { entityCus["isDelete"] = value; }
        }

        /// <summary>
        /// isupload：是否已上传
        /// </summary>
        public int Isupload
        {
            // An int like Isdelete, stored under the all-lowercase key "isupload".
            get { return DataConvert.ToInt(entityCus["isupload"]); }
            set { entityCus["isupload"] = value; }
        }

        /// <summary>
        /// keyinshop：网店中的编号
        /// </summary>
        public string Keyinshop
        {
            get { return DataConvert.ToString(entityCus["keyinshop"]); }
            set { entityCus["keyinshop"] = value; }
        }

        /// <summary>
        /// modifydate：修改时间
        /// </summary>
        public DateTime? Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }

        /// <summary>
        /// parent：上级
        /// </summary>
        public string Parent
        {
            // Parent is a string and Parentid below is an int. Writing either leaves the other as
            // it was.
            get { return DataConvert.ToString(entityCus["parent"]); }
            set { entityCus["parent"] = value; }
        }

        /// <summary>
        /// parentId：上级编号
        /// </summary>
        public int Parentid
        {
            // The key "parentId" keeps the column's capital I. The value goes through
            // DataConvert.ToInt on read.
            get { return DataConvert.ToInt(entityCus["parentId"]); }
            set { entityCus["parentId"] = value; }
        }

        /// <summary>
        /// path：路径
        /// </summary>
        public string Path
        {
            // Stored as a plain string. Nothing here derives it from Parent, Parentid or
            // Sortlevels.
            get { return DataConvert.ToString(entityCus["path"]); }
            set { entityCus["path"] = value; }
        }

        /// <summary>
        /// shopId：店铺编号
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        /// <summary>
        /// sortlevels：类目层级
        /// </summary>
        public int Sortlevels
        {
            // An int stored under "sortlevels". It is not recomputed when Parentid or Path change.
            get { return DataConvert.ToInt(entityCus["sortlevels"]); }
            set { entityCus["sortlevels"] = value; }
        }

        /// <summary>
        /// sortname：类目名称
        /// </summary>
        public string Sortname
        {
            get { return DataConvert.ToString(entityCus["sortname"]); }
            set { entityCus["sortname"] = value; }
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
        /// uploadfailmsg：上传失败信息
        /// </summary>
        public string Uploadfailmsg
        {
            // Free text stored under "uploadfailmsg". It is not cleared when Isupload changes.
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_shopSort Clone()
        {
            Sys_shopSort newEnt = new Sys_shopSort();
            // The copy's data is whatever EntityCustom.Clone returns. The EntityCustom made by the
            // constructor is dropped.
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
        public static string ConnectValuesWithChar(IList<Sys_shopSort> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Entities are gathered in list order. A null element throws
                // NullReferenceException.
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
        public static string ConnectValuesWithChar(IList<Sys_shopSort> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the five-argument overload with ',' as separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_shopSort> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table yields an empty list. A null dt throws on dt.Rows.
            IList<Sys_shopSort> res = new List<Sys_shopSort>();
            Sys_shopSort ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh entity for each row, so no two rows share one EntityCustom.
                ent = new Sys_shopSort();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is stored by its DataTable name through SetValue. For example,
                    // a column named "parentId" fills Parentid, and one with no matching property
                    // is still kept in the object.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
