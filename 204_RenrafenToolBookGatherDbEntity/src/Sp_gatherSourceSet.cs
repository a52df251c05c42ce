/*
 * Wraps one row of sp_gatherSourceSet, the settings for one source website: its number, name,
 * gather order, price rule and whether it is in use. Typed properties read and write named values
 * in a private EntityCustom, converting reads through DataConvert. TransDataTableToEntityList
 * fills one wrapper per DataTable row by column name, and Clone copies a record's data.
 * ConnectValuesWithChar passes a list's EntityCustom objects to ValuesConnectUtil to join one
 * field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 采集来源网站的设置（当当网、亚马逊、京东商城、文轩网）
    /// </summary>
    public class Sp_gatherSourceSet : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_gatherSourceSet()
        {
            // Each instance owns a separate EntityCustom named for the table.
            entityCus = new EntityCustom("sp_gatherSourceSet");//指定表名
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
        /// id：编号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// sysid：网站编号
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// sysName：网站名称
        /// </summary>
        public string SysName
        {
            get { return DataConvert.ToString(entityCus["sysName"]); }
            set { entityCus["sysName"] = value; }
        }

        /// <summary>
        /// sysIndex：采集顺序
        /// </summary>
        public int Sysindex
        {
            // Stored under "sysIndex"; this class does not sort by it.
            get { return DataConvert.ToInt(entityCus["sysIndex"]); }
            set { entityCus["sysIndex"] = value; }
        }

        /// <summary>
        /// priceset：价格取法
        /// </summary>
        public int Priceset
        {
            // An int code whose meaning is not checked here; the value is returned exactly as
            // DataConvert.ToInt yields it.
            get { return DataConvert.ToInt(entityCus["priceset"]); }
            set { entityCus["priceset"] = value; }
        }

        /// <summary>
        /// isuse：是否采集这个网站（1是，0否）
        /// </summary>
        public int Isuse
        {
            // An int flag rather than bool; the wrapper does not filter out sources whose value is
            // 0.
            get { return DataConvert.ToInt(entityCus["isuse"]); }
            set { entityCus["isuse"] = value; }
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
        public Sp_gatherSourceSet Clone()
        {
            Sp_gatherSourceSet newEnt = new Sp_gatherSourceSet();
            // The new wrapper's data is entityCus.Clone(), replacing the empty EntityCustom its
            // constructor made.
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
        public static string ConnectValuesWithChar(IList<Sp_gatherSourceSet> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Null or empty lists yield null, so check for null before using the result.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Collected in list order; for four sources ValuesConnectUtil receives four
                // EntityCustom objects.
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
        public static string ConnectValuesWithChar(IList<Sp_gatherSourceSet> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // The comma overload; its behaviour otherwise matches the one above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_gatherSourceSet> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_gatherSourceSet> res = new List<Sp_gatherSourceSet>();
            Sp_gatherSourceSet ent = null;
            // dt must not be null; each row produces exactly one entity, so three rows give a
            // three-item list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_gatherSourceSet();
                foreach (DataColumn dc in dt.Columns)
                {
                    // All columns are copied under their ColumnName, including ones without a
                    // property, so the getters only see values whose keys match these names.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
