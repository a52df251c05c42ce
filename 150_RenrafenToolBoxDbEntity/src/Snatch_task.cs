/*
 * Wraps one row of the snatch_task table in an EntityCustom keyed by column name, so every typed
 * property is only a read/write view onto that single store. Getters pass the stored object
 * through DataConvert to the property's type, and setters write the raw value back under the same
 * key. A value set through a property and a value loaded by TransDataTableToEntityList therefore
 * land in the same place. The static helpers work on lists: one turns DataTable rows into
 * entities, and the other hands each entity's EntityCustom to ValuesConnectUtil to join one field
 * across the list.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 采集任务表
    /// </summary>
    public class Snatch_task : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Snatch_task()
        {
            // The table name is fixed here, once per new instance; every entity built by
            // TransDataTableToEntityList or Clone starts from this store.
            entityCus = new EntityCustom("snatch_task");//指定表名
        }

        /// <summary>
        /// Backing store for every property below; within this class only Clone reassigns it after
        /// construction.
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
            // The key string has to match the name under which TransDataTableToEntityList stores
            // the column, because that method writes by DataColumn.ColumnName.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// createtime：创建时间
        /// </summary>
        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }

        /// <summary>
        /// fromtype：来源类型
        /// </summary>
        public int Fromtype
        {
            get { return DataConvert.ToInt(entityCus["fromtype"]); }
            set { entityCus["fromtype"] = value; }
        }

        /// <summary>
        /// fromTypeTrans：来源类型（转换后）
        /// </summary>
        public int FromTypeTrans
        {
            // The key keeps its mixed case "fromTypeTrans" while the property is FromTypeTrans;
            // sysId and taskFinish below follow the same pattern, so the key string, not the
            // property name, is what must line up with the column.
            get { return DataConvert.ToInt(entityCus["fromTypeTrans"]); }
            set { entityCus["fromTypeTrans"] = value; }
        }

        /// <summary>
        /// lastdownloadtime：最近下载时间
        /// </summary>
        public DateTime Lastdownloadtime
        {
            get { return DataConvert.ToDateTime(entityCus["lastdownloadtime"]); }
            set { entityCus["lastdownloadtime"] = value; }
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
        /// nettaskid：服务端任务编号
        /// </summary>
        public int Nettaskid
        {
            get { return DataConvert.ToInt(entityCus["nettaskid"]); }
            set { entityCus["nettaskid"] = value; }
        }

        /// <summary>
        /// num：数量
        /// </summary>
        public int Num
        {
            get { return DataConvert.ToInt(entityCus["num"]); }
            set { entityCus["num"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// taskFinish：任务是否完成
        /// </summary>
        public int Taskfinish
        {
            // Held and returned as an int rather than a bool, so callers compare against numeric
            // values.
            get { return DataConvert.ToInt(entityCus["taskFinish"]); }
            set { entityCus["taskFinish"] = value; }
        }

        /// <summary>
        /// toolcode：工具编码
        /// </summary>
        public string ToolCode
        {
            get { return DataConvert.ToString(entityCus["toolcode"]); }
            set { entityCus["toolcode"] = value; }
        }

        /// <summary>
        /// username：用户名
        /// </summary>
        public string Username
        {
            get { return DataConvert.ToString(entityCus["username"]); }
            set { entityCus["username"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Snatch_task Clone()
        {
            // The constructor builds a fresh EntityCustom for "snatch_task" here, and the next
            // line replaces it.
            Snatch_task newEnt = new Snatch_task();
            // The copy takes the result of entityCus.Clone() instead of sharing this instance's
            // reference; how deep that copy goes is decided by EntityCustom.Clone.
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
        public static string ConnectValuesWithChar(IList<Snatch_task> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, and ValuesConnectUtil
            // is never called in that case.
            if (list == null || list.Count <= 0) { return null; }
            // Builds a parallel list of the entities' EntityCustom objects in the same order,
            // because the shared utility works on EntityCustom and not on this type; for three
            // tasks it receives three objects at positions 0, 1 and 2.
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
        public static string ConnectValuesWithChar(IList<Snatch_task> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma; every other argument, including the null result for
            // an empty list, passes through unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Snatch_task> TransDataTableToEntityList(DataTable dt)
        {
            // Zero rows give an empty list, not null, unlike ConnectValuesWithChar; a null dt
            // throws as soon as Rows is read.
            IList<Snatch_task> res = new List<Snatch_task>();
            Snatch_task ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity per row, so each row gets its own EntityCustom.
                ent = new Snatch_task();
                // Every column is copied whether or not a property reads it; with columns id, num
                // and extra, two rows give two entities and six SetValue calls, and extra is
                // reachable only through EntityCustom.
                foreach (DataColumn dc in dt.Columns)
                {
                    // The cell goes in as the raw object from the row, so type conversion waits
                    // until a getter's DataConvert call.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
