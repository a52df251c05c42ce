/*
 * Represents one row of the sys_user table in the same way as the other entities: column values
 * sit in one EntityCustom keyed by column name, and the typed properties convert on read through
 * DataConvert. Instances come from the constructor, Clone or TransDataTableToEntityList, and
 * ConnectValuesWithChar joins one column across a list.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 登录用户表
    /// </summary>
    public class Sys_user : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_user()
        {
            // Fixes the table name for every instance, including ones made by Clone and
            // TransDataTableToEntityList.
            entityCus = new EntityCustom("sys_user");//指定表名
        }

        /// <summary>
        /// This is the sole store of column values, and Clone replaces it on the new instance.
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
        /// latestLoginTime：最近登录时间
        /// </summary>
        public DateTime Latestlogintime
        {
            // The key keeps the column's mixed case "latestLoginTime" while the property is
            // spelled Latestlogintime, so the two must be kept apart when renaming.
            get { return DataConvert.ToDateTime(entityCus["latestLoginTime"]); }
            set { entityCus["latestLoginTime"] = value; }
        }

        /// <summary>
        /// password：密码
        /// </summary>
        public string Password
        {
            get { return DataConvert.ToString(entityCus["password"]); }
            set { entityCus["password"] = value; }
        }

        /// <summary>
        /// rememberpwd：是否记住密码
        /// </summary>
        public bool Rememberpwd
        {
            get { return DataConvert.ToBoolean(entityCus["rememberpwd"]); }
            set { entityCus["rememberpwd"] = value; }
        }

        /// <summary>
        /// userName：用户名
        /// </summary>
        public string Username
        {
            // The key is "userName" with a capital N, the spelling TransDataTableToEntityList must
            // produce from the column name for this property to see loaded values.
            get { return DataConvert.ToString(entityCus["userName"]); }
            set { entityCus["userName"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_user Clone()
        {
            // The constructor's holder is discarded for the result of EntityCustom.Clone, whose
            // copying rules apply.
            Sys_user newEnt = new Sys_user();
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
        public static string ConnectValuesWithChar(IList<Sys_user> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list. A null element throws NullReferenceException
            // when its EntityCustom is read.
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
        public static string ConnectValuesWithChar(IList<Sys_user> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator, so names a and b are joined as two values with a comma
            // between them.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_user> TransDataTableToEntityList(DataTable dt)
        {
            // Returns an empty list for a table with no rows, and a null dt throws at dt.Rows.
            IList<Sys_user> res = new List<Sys_user>();
            Sys_user ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_user();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each cell is stored raw under its column name, one new entity per row, in
                    // row order.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
