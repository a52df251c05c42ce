/*
 * Models one row of the sys_downloadPropertyInfo table. It holds a download state, update state,
 * category id and type, and two timestamps, all in one EntityCustom keyed by column name. Property
 * getters convert the stored object with DataConvert, and setters store the typed value.
 * TransDataTableToEntityList creates one entity per DataTable row and copies each column in by
 * name. ConnectValuesWithChar passes the list's EntityCustom objects to ValuesConnectUtil to join
 * a single field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 类目属性下载记录表
    /// </summary>
    public class Sys_downloadPropertyInfo : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_downloadPropertyInfo()
        {
            entityCus = new EntityCustom("sys_downloadPropertyInfo");//指定表名
        }

        /// <summary>
        /// The one place this entity's values live; properties, Clone and the static helpers all
        /// reach the data only through it.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Not a copy: code writing through EntityCustom changes what Downloadstate, Sortid and
            // the rest return.
            get { return entityCus; }
        }

        /// <summary>
        /// downloadstate：下载状态
        /// </summary>
        public int Downloadstate
        {
            // Downloadstate and Updatestate are separate int columns; setting one leaves the other
            // as it was.
            get { return DataConvert.ToInt(entityCus["downloadstate"]); }
            set { entityCus["downloadstate"] = value; }
        }

        /// <summary>
        /// latestupdatetime：最近更新时间
        /// </summary>
        public DateTime Latestupdatetime
        {
            // Latestupdatetime and Modifytime are distinct keys, and neither setter touches the
            // other.
            get { return DataConvert.ToDateTime(entityCus["latestupdatetime"]); }
            set { entityCus["latestupdatetime"] = value; }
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
        /// sortId：类目编号
        /// </summary>
        public int Sortid
        {
            // The key keeps the mixed-case spelling sortId, unlike the all-lowercase keys around
            // it, so code building or reading this entity by column name must use the same string.
            get { return DataConvert.ToInt(entityCus["sortId"]); }
            set { entityCus["sortId"] = value; }
        }

        /// <summary>
        /// sorttype：类目类型
        /// </summary>
        public int Sorttype
        {
            get { return DataConvert.ToInt(entityCus["sorttype"]); }
            set { entityCus["sorttype"] = value; }
        }

        /// <summary>
        /// updatestate：更新状态
        /// </summary>
        public int Updatestate
        {
            get { return DataConvert.ToInt(entityCus["updatestate"]); }
            set { entityCus["updatestate"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_downloadPropertyInfo Clone()
        {
            // Builds a new entity so it gets its own table-named EntityCustom, which the next line
            // then replaces.
            Sys_downloadPropertyInfo newEnt = new Sys_downloadPropertyInfo();
            // Copy depth is whatever EntityCustom.Clone provides; the new entity never shares the
            // source's EntityCustom reference.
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
        public static string ConnectValuesWithChar(IList<Sys_downloadPropertyInfo> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list ends here with null; ValuesConnectUtil is not called.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Preserves the caller's order: a list of two entities gives a two-item list in
                // the same order.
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
        public static string ConnectValuesWithChar(IList<Sys_downloadPropertyInfo> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Shorthand for the main overload with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_downloadPropertyInfo> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_downloadPropertyInfo> res = new List<Sys_downloadPropertyInfo>();
            Sys_downloadPropertyInfo ent = null;
            // Loops over rows by index; no rows means an empty list, and a null dt throws
            // NullReferenceException.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_downloadPropertyInfo();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Writes every column, including ones no property reads, under the DataTable's
                    // column name. Null cells are stored as DBNull.Value.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
