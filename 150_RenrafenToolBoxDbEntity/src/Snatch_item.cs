/*
 * Wraps one row of the snatch_item table. Every value lives in one EntityCustom keyed by column
 * name. Typed properties convert on each read through DataConvert and store the value unchanged on
 * write. Flags and states are plain ints, and times are DateTime. Clone produces an entity over a
 * cloned EntityCustom. TransDataTableToEntityList builds one entity per DataTable row by copying
 * every column. The ConnectValuesWithChar overloads hand the entities' EntityCustom objects to
 * ValuesConnectUtil to join one field, using a comma when no separator is given.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 云采集商品表
    /// </summary>
    public class Snatch_item : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Snatch_item()
        {
            // Column keys here use the table's own casing, for example hasOperate, itemOnlineKey,
            // snatchState, taskID and userName. Snatch_localitem spells several of the same fields
            // in lower case, so the keys cannot be shared between the two classes.
            entityCus = new EntityCustom("snatch_item");//指定表名
        }

        /// <summary>
        /// The only store for this entity's values. The EntityCustom property returns this same
        /// instance.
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
        /// createtime：创建时间
        /// </summary>
        public DateTime Createtime
        {
            // Reads convert through DataConvert.ToDateTime every time; the setter stores the
            // DateTime as given.
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }

        /// <summary>
        /// downloadnum：下载次数
        /// </summary>
        public int Downloadnum
        {
            // A count kept as an int. Nothing here increments it; callers set the whole value.
            get { return DataConvert.ToInt(entityCus["downloadnum"]); }
            set { entityCus["downloadnum"] = value; }
        }

        /// <summary>
        /// downloadtime：下载时间
        /// </summary>
        public DateTime Downloadtime
        {
            get { return DataConvert.ToDateTime(entityCus["downloadtime"]); }
            set { entityCus["downloadtime"] = value; }
        }

        /// <summary>
        /// fromType：来源类型
        /// </summary>
        public int Fromtype
        {
            // The key is fromType with a capital T, while the property is Fromtype.
            get { return DataConvert.ToInt(entityCus["fromType"]); }
            set { entityCus["fromType"] = value; }
        }

        /// <summary>
        /// hasOperate：是否已处理
        /// </summary>
        public int Hasoperate
        {
            // The key is hasOperate in this table, unlike hasoperate in Snatch_localitem.
            get { return DataConvert.ToInt(entityCus["hasOperate"]); }
            set { entityCus["hasOperate"] = value; }
        }

        /// <summary>
        /// initialStatus：初始状态
        /// </summary>
        public int InitialStatus
        {
            get { return DataConvert.ToInt(entityCus["initialStatus"]); }
            set { entityCus["initialStatus"] = value; }
        }

        /// <summary>
        /// isTmall：是否天猫店铺
        /// </summary>
        public int IsTmall
        {
            // A flag held as an int rather than a bool; any int can be stored.
            get { return DataConvert.ToInt(entityCus["isTmall"]); }
            set { entityCus["isTmall"] = value; }
        }

        /// <summary>
        /// itemOnlineKey：网店中的商品编号
        /// </summary>
        public string Itemonlinekey
        {
            // A string key, so it is returned through DataConvert.ToString and not parsed as a
            // number.
            get { return DataConvert.ToString(entityCus["itemOnlineKey"]); }
            set { entityCus["itemOnlineKey"] = value; }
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
        /// resultcontent：采集结果
        /// </summary>
        public string Resultcontent
        {
            get { return DataConvert.ToString(entityCus["resultcontent"]); }
            set { entityCus["resultcontent"] = value; }
        }

        /// <summary>
        /// shopId：店铺编号
        /// </summary>
        public string ShopId
        {
            get { return DataConvert.ToString(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        /// <summary>
        /// shopNick：店铺昵称
        /// </summary>
        public string ShopNick
        {
            get { return DataConvert.ToString(entityCus["shopNick"]); }
            set { entityCus["shopNick"] = value; }
        }

        /// <summary>
        /// snatchState：采集状态
        /// </summary>
        public int Snatchstate
        {
            // The key is snatchState with a capital S, while the property is Snatchstate.
            get { return DataConvert.ToInt(entityCus["snatchState"]); }
            set { entityCus["snatchState"] = value; }
        }

        /// <summary>
        /// snatchType：采集类型
        /// </summary>
        public int SnatchType
        {
            get { return DataConvert.ToInt(entityCus["snatchType"]); }
            set { entityCus["snatchType"] = value; }
        }

        /// <summary>
        /// sysid：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // The key is all lower case sysid here, whereas Gather_keyWord uses sysId.
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// taskID：任务编号
        /// </summary>
        public int Taskid
        {
            // The key is taskID with ID in capitals, while the property is Taskid.
            get { return DataConvert.ToInt(entityCus["taskID"]); }
            set { entityCus["taskID"] = value; }
        }

        /// <summary>
        /// totalPage：总页数
        /// </summary>
        public int TotalPage
        {
            get { return DataConvert.ToInt(entityCus["totalPage"]); }
            set { entityCus["totalPage"] = value; }
        }

        /// <summary>
        /// userName：用户名
        /// </summary>
        public string Username
        {
            // The key is userName, while the property is Username.
            get { return DataConvert.ToString(entityCus["userName"]); }
            set { entityCus["userName"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Snatch_item Clone()
        {
            Snatch_item newEnt = new Snatch_item();
            // Swaps the new entity's freshly made EntityCustom for a clone of this one. The
            // private field is reachable because both objects are of this class.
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
        public static string ConnectValuesWithChar(IList<Snatch_item> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null and never reaches ValuesConnectUtil.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each entity's own EntityCustom is collected, not a copy.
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
        public static string ConnectValuesWithChar(IList<Snatch_item> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Delegates to the overload above with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Snatch_item> TransDataTableToEntityList(DataTable dt)
        {
            IList<Snatch_item> res = new List<Snatch_item>();
            Snatch_item ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity per row, so rows never share an EntityCustom.
                ent = new Snatch_item();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its DataTable name. A column whose name differs
                    // from a property's key is kept but not seen by that property. An empty table
                    // gives an empty list.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
