/*
 * Wraps one row of the snatch_localitem table. Every value lives in one EntityCustom keyed by
 * column name. Each typed property converts through DataConvert on read and stores the value
 * unchanged on write. State and flag fields are ints, and the times are DateTime. Clone returns an
 * entity over a cloned EntityCustom. TransDataTableToEntityList makes one entity per DataTable row
 * with every column copied. ConnectValuesWithChar joins one field across a list through
 * ValuesConnectUtil, with a comma by default.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 本地采集商品表
    /// </summary>
    public class Snatch_localitem : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Snatch_localitem()
        {
            // Several keys below are all lower case where Snatch_item's keys are mixed case, such
            // as hasoperate, itemonlinekey, snatchstate and username.
            entityCus = new EntityCustom("snatch_localitem");//指定表名
        }

        /// <summary>
        /// The only storage for this entity's values. The EntityCustom property exposes this same
        /// instance, so edits made through it show up in the properties.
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
            // Each read converts through DataConvert.ToDateTime; the setter keeps the DateTime as
            // given.
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }

        /// <summary>
        /// fromType：来源类型
        /// </summary>
        public int Fromtype
        {
            get { return DataConvert.ToInt(entityCus["fromType"]); }
            set { entityCus["fromType"] = value; }
        }

        /// <summary>
        /// hasoperate：是否已处理
        /// </summary>
        public int Hasoperate
        {
            // The key here is hasoperate, all lower case, unlike hasOperate in Snatch_item.
            get { return DataConvert.ToInt(entityCus["hasoperate"]); }
            set { entityCus["hasoperate"] = value; }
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
            // A flag stored as an int, so values other than 0 and 1 are not rejected.
            get { return DataConvert.ToInt(entityCus["isTmall"]); }
            set { entityCus["isTmall"] = value; }
        }

        /// <summary>
        /// itemonlinekey：网店中的商品编号
        /// </summary>
        public string Itemonlinekey
        {
            // The key here is itemonlinekey, all lower case.
            get { return DataConvert.ToString(entityCus["itemonlinekey"]); }
            set { entityCus["itemonlinekey"] = value; }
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
        /// snatchItemId：采集商品编号
        /// </summary>
        public int SnatchItemId
        {
            // Stored as an int under snatchItemId. Nothing in this class looks up another row by
            // it.
            get { return DataConvert.ToInt(entityCus["snatchItemId"]); }
            set { entityCus["snatchItemId"] = value; }
        }

        /// <summary>
        /// snatchstate：采集状态
        /// </summary>
        public int Snatchstate
        {
            // The key here is snatchstate, all lower case.
            get { return DataConvert.ToInt(entityCus["snatchstate"]); }
            set { entityCus["snatchstate"] = value; }
        }

        /// <summary>
        /// snatchTaskId：采集任务编号
        /// </summary>
        public int SnatchTaskId
        {
            // Stored as an int under snatchTaskId; the key differs from the taskID key used by
            // Snatch_item.
            get { return DataConvert.ToInt(entityCus["snatchTaskId"]); }
            set { entityCus["snatchTaskId"] = value; }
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
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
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
        /// username：用户名
        /// </summary>
        public string Username
        {
            // The key here is username, all lower case, where Snatch_item uses userName.
            get { return DataConvert.ToString(entityCus["username"]); }
            set { entityCus["username"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Snatch_localitem Clone()
        {
            Snatch_localitem newEnt = new Snatch_localitem();
            // Replaces the EntityCustom the new entity's constructor made with a clone of this
            // one.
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
        public static string ConnectValuesWithChar(IList<Snatch_localitem> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list yields null rather than an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Passes each entity's own EntityCustom, not a copy.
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
        public static string ConnectValuesWithChar(IList<Snatch_localitem> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Snatch_localitem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Snatch_localitem> res = new List<Snatch_localitem>();
            Snatch_localitem ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh entity for each row keeps rows from sharing storage.
                ent = new Snatch_localitem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Column names are copied as the DataTable writes them, so they only fill a
                    // property when they match its key.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
