/*
 * Maps one row of sys_shipCompanyRel, with the two int columns shipcompanyid and sysshipcompanyid
 * plus modifytime and del, onto a typed object. The object is backed by one EntityCustom store
 * built in the constructor. Unlike the other entities here, it has no Id property.
 * TransDataTableToEntityList creates instances from DataTable rows, and ConnectValuesWithChar
 * joins one field of a list through ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 物流公司关系表
    /// </summary>
    public class Sys_shipCompanyRel : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_shipCompanyRel()
        {
            // Creates the only store this instance uses, until Clone replaces it on a copy.
            entityCus = new EntityCustom("sys_shipCompanyRel");//指定表名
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
        /// shipcompanyid
        /// </summary>
        public int Shipcompanyid
        {
            // Shipcompanyid and Sysshipcompanyid read and write different keys that differ only by
            // the sys prefix, so a mistyped fieldName string in the helpers below picks the other
            // column.
            get { return DataConvert.ToInt(entityCus["shipcompanyid"]); }
            set { entityCus["shipcompanyid"] = value; }
        }

        /// <summary>
        /// sysshipcompanyid
        /// </summary>
        public int Sysshipcompanyid
        {
            get { return DataConvert.ToInt(entityCus["sysshipcompanyid"]); }
            set { entityCus["sysshipcompanyid"] = value; }
        }

        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime Modifytime
        {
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
        public Sys_shipCompanyRel Clone()
        {
            Sys_shipCompanyRel newEnt = new Sys_shipCompanyRel();
            // Overwrites the copy's empty store with this entity's cloned store.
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
        public static string ConnectValuesWithChar(IList<Sys_shipCompanyRel> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null before ValuesConnectUtil is called.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Stores are added in list order.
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
        public static string ConnectValuesWithChar(IList<Sys_shipCompanyRel> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // For example, (list, "shipcompanyid", wrap, true) calls the five-argument form with
            // ',' as separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_shipCompanyRel> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_shipCompanyRel> res = new List<Sys_shipCompanyRel>();
            Sys_shipCompanyRel ent = null;
            // An empty table gives an empty list; a null dt throws at dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_shipCompanyRel();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is passed to SetValue under its own name, so a column named id
                    // is passed too, even though no property here reads that key.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
