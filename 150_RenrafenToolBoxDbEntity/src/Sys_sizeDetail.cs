/*
 * Maps one row of the sys_sizeDetail table onto typed properties backed by one EntityCustom named
 * for the table. Properties convert on read with DataConvert and write raw values under keys
 * written in camel case, such as "groupOnlineID". ModifyTime is a non-nullable DateTime and Del an
 * int. The static helpers build an entity for each DataTable row and join one field's values
 * across a list through ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 尺码明细表
    /// </summary>
    public class Sys_sizeDetail : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_sizeDetail()
        {
            // The table name is fixed here. Clone later replaces this object with a cloned one.
            entityCus = new EntityCustom("sys_sizeDetail");//指定表名
        }

        /// <summary>
        /// The only store of this row's values, read and written by every property and returned by
        /// the EntityCustom override.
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
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// sysId
        /// </summary>
        public int SysId
        {
            // Unlike the other entities' Sysid, this property is named SysId. It still uses the
            // key "sysId".
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// groupType
        /// </summary>
        public string GroupType
        {
            get { return DataConvert.ToString(entityCus["groupType"]); }
            set { entityCus["groupType"] = value; }
        }

        /// <summary>
        /// groupOnlineID
        /// </summary>
        public string GroupOnlineID
        {
            // The key ends in a capital "ID", unlike the "Id" or "id" spellings elsewhere. The
            // string must match the column name as it is written.
            get { return DataConvert.ToString(entityCus["groupOnlineID"]); }
            set { entityCus["groupOnlineID"] = value; }
        }

        /// <summary>
        /// groupKey
        /// </summary>
        public string GroupKey
        {
            get { return DataConvert.ToString(entityCus["groupKey"]); }
            set { entityCus["groupKey"] = value; }
        }

        /// <summary>
        /// sizeName
        /// </summary>
        public string SizeName
        {
            get { return DataConvert.ToString(entityCus["sizeName"]); }
            set { entityCus["sizeName"] = value; }
        }

        /// <summary>
        /// sizeValue
        /// </summary>
        public string SizeValue
        {
            get { return DataConvert.ToString(entityCus["sizeValue"]); }
            set { entityCus["sizeValue"] = value; }
        }

        /// <summary>
        /// modifyTime
        /// </summary>
        public DateTime ModifyTime
        {
            // Typed as non-nullable DateTime, stored under "modifyTime". The getter returns
            // whatever DataConvert.ToDateTime yields.
            get { return DataConvert.ToDateTime(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value; }
        }

        /// <summary>
        /// del
        /// </summary>
        public int Del
        {
            // An int stored under "del", read with DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_sizeDetail Clone()
        {
            Sys_sizeDetail newEnt = new Sys_sizeDetail();
            // The copy's values come entirely from EntityCustom.Clone. The constructor's own
            // EntityCustom is discarded.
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
        public static string ConnectValuesWithChar(IList<Sys_sizeDetail> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Entities are added in list order. A null element throws NullReferenceException
                // before ValuesConnectUtil is called.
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
        public static string ConnectValuesWithChar(IList<Sys_sizeDetail> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the five-argument overload with ',' as connectChar.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sizeDetail> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list. A null dt throws on dt.Rows.
            IList<Sys_sizeDetail> res = new List<Sys_sizeDetail>();
            Sys_sizeDetail ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_sizeDetail();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each cell is stored under its column name. For example, a table with columns
                    // "id" and "sizeName" and 3 rows makes 6 SetValue calls and returns 3
                    // entities.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
