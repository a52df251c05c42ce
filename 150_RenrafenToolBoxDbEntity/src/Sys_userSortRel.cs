/*
 * Entity for the sys_userSortRel table whose typed properties are thin views over a private
 * EntityCustom container. Getters convert the stored object with DataConvert, and setters store
 * the raw value under the column key. Rows enter either through the setters or through
 * TransDataTableToEntityList, which copies every DataTable column into a new container per row.
 * Clone copies the container into a fresh instance, and ConnectValuesWithChar gathers a list's
 * containers for ValuesConnectUtil to join one field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 用户类目对应关系表
    /// </summary>
    public class Sys_userSortRel : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_userSortRel()
        {
            // Binds the new container to the table name, and each instance owns a separate
            // container.
            entityCus = new EntityCustom("sys_userSortRel");//指定表名
        }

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
            // Reads through the container's indexer and converts the stored object with
            // DataConvert, while the setter stores the int itself under the same key.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// sortid1
        /// </summary>
        public int Sortid1
        {
            get { return DataConvert.ToInt(entityCus["sortid1"]); }
            set { entityCus["sortid1"] = value; }
        }

        /// <summary>
        /// sortid2
        /// </summary>
        public int Sortid2
        {
            get { return DataConvert.ToInt(entityCus["sortid2"]); }
            set { entityCus["sortid2"] = value; }
        }

        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime Modifytime
        {
            // The property is a non-nullable DateTime, so callers see whatever
            // DataConvert.ToDateTime returns for the stored object, even when the column was never
            // set.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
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
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_userSortRel Clone()
        {
            Sys_userSortRel newEnt = new Sys_userSortRel();
            // Replaces the constructor's empty container with a copy of this one, so the clone
            // carries the same column values.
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
        public static string ConnectValuesWithChar(IList<Sys_userSortRel> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Null or an empty list yields null rather than an empty string.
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
        public static string ConnectValuesWithChar(IList<Sys_userSortRel> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Shorthand that fixes the separator to a comma and forwards everything else
            // unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_userSortRel> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_userSortRel> res = new List<Sys_userSortRel>();
            Sys_userSortRel ent = null;
            // A null table throws when dt.Rows is read, and a table with no rows returns an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_userSortRel();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its DataTable column name, including columns
                    // that no typed property reads.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
