/*
 * Maps one row of the sys_shop table onto typed properties. Each instance owns one EntityCustom
 * created with the table name. Every property reads its column from that object by a literal key,
 * converting through DataConvert, and writes the raw value back under the same key, so the row
 * state lives only in that object. The static helpers build one entity per DataTable row, and they
 * gather each entity's EntityCustom from a list so ValuesConnectUtil can join one field's values.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 店铺表
    /// </summary>
    public class Sys_shop : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_shop()
        {
            // The table name is fixed here. Clone later replaces this object with a cloned one, so
            // a clone carries whatever table name EntityCustom.Clone gives it.
            entityCus = new EntityCustom("sys_shop");//指定表名
        }

        /// <summary>
        /// The only store of the row's values. It is set in the constructor and, on a freshly built
        /// copy, replaced in Clone. Every property below and the EntityCustom override go through
        /// this one object.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the same object the properties use. TransDataTableToEntityList relies on
            // this: values it stores through SetValue land in the object the property getters
            // read.
            get { return entityCus; }
        }

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            // The key is the literal column name, not the property name. Reads convert the stored
            // value with DataConvert.ToInt, and writes store the int unchanged.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// appkey：应用Key
        /// </summary>
        public string Appkey
        {
            get { return DataConvert.ToString(entityCus["appkey"]); }
            set { entityCus["appkey"] = value; }
        }

        /// <summary>
        /// appsecret：应用密钥
        /// </summary>
        public string Appsecret
        {
            get { return DataConvert.ToString(entityCus["appsecret"]); }
            set { entityCus["appsecret"] = value; }
        }

        /// <summary>
        /// assignstate：授权状态
        /// </summary>
        public int Assignstate
        {
            get { return DataConvert.ToInt(entityCus["assignstate"]); }
            set { entityCus["assignstate"] = value; }
        }

        /// <summary>
        /// authcode：授权码（加密）
        /// </summary>
        public string Authcode
        {
            get { return DataConvert.ToString(entityCus["authcode"]); }
            set { entityCus["authcode"] = value; }
        }

        /// <summary>
        /// autologin：是否自动登录
        /// </summary>
        public bool Autologin
        {
            // Unlike the int flags Isdelete and Istmall, this flag is typed bool and read through
            // DataConvert.ToBoolean, so callers must use the matching type for each column.
            get { return DataConvert.ToBoolean(entityCus["autologin"]); }
            set { entityCus["autologin"] = value; }
        }

        /// <summary>
        /// awssecret：接口密钥
        /// </summary>
        public string Awssecret
        {
            get { return DataConvert.ToString(entityCus["awssecret"]); }
            set { entityCus["awssecret"] = value; }
        }

        /// <summary>
        /// credit：信用
        /// </summary>
        public int Credit
        {
            get { return DataConvert.ToInt(entityCus["credit"]); }
            set { entityCus["credit"] = value; }
        }

        /// <summary>
        /// crtdate：创建时间
        /// </summary>
        public DateTime Crtdate
        {
            // Typed as non-nullable DateTime here, while the other entities in this namespace use
            // DateTime? for crtdate. The getter returns whatever DataConvert.ToDateTime yields for
            // the stored value.
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// goodeval：好评数
        /// </summary>
        public int Goodeval
        {
            get { return DataConvert.ToInt(entityCus["goodeval"]); }
            set { entityCus["goodeval"] = value; }
        }

        /// <summary>
        /// isdefault：是否默认店铺
        /// </summary>
        public bool Isdefault
        {
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
        }

        /// <summary>
        /// isDelete：是否删除
        /// </summary>
        public int Isdelete
        {
            // The key keeps the column's mixed case, "isDelete", while the property is Isdelete.
            // Renaming the property leaves the column untouched, but changing the string changes
            // which stored value is read and written.
            get { return DataConvert.ToInt(entityCus["isDelete"]); }
            set { entityCus["isDelete"] = value; }
        }

        /// <summary>
        /// istmall：是否天猫店铺
        /// </summary>
        public int Istmall
        {
            get { return DataConvert.ToInt(entityCus["istmall"]); }
            set { entityCus["istmall"] = value; }
        }

        /// <summary>
        /// modifydate：修改时间
        /// </summary>
        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }

        /// <summary>
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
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
        /// processid：进程编号
        /// </summary>
        public int Processid
        {
            get { return DataConvert.ToInt(entityCus["processid"]); }
            set { entityCus["processid"] = value; }
        }

        /// <summary>
        /// processname：进程名
        /// </summary>
        public string Processname
        {
            get { return DataConvert.ToString(entityCus["processname"]); }
            set { entityCus["processname"] = value; }
        }

        /// <summary>
        /// remark：备注
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// shopshowurl：店铺地址
        /// </summary>
        public string Shopshowurl
        {
            get { return DataConvert.ToString(entityCus["shopshowurl"]); }
            set { entityCus["shopshowurl"] = value; }
        }

        /// <summary>
        /// sszgusername：工具箱用户名
        /// </summary>
        public string Sszgusername
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // The key is "sysId" with a capital I, following the column name rather than the
            // property name Sysid.
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// totaleval：评价数
        /// </summary>
        public int Totaleval
        {
            get { return DataConvert.ToInt(entityCus["totaleval"]); }
            set { entityCus["totaleval"] = value; }
        }

        /// <summary>
        /// totalitem：商品数
        /// </summary>
        public int Totalitem
        {
            get { return DataConvert.ToInt(entityCus["totalitem"]); }
            set { entityCus["totalitem"] = value; }
        }

        /// <summary>
        /// useapi：是否使用接口
        /// </summary>
        public bool Useapi
        {
            get { return DataConvert.ToBoolean(entityCus["useapi"]); }
            set { entityCus["useapi"] = value; }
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
        public Sys_shop Clone()
        {
            // The constructor builds a fresh EntityCustom for the table, which the next line
            // throws away.
            Sys_shop newEnt = new Sys_shop();
            // Assigning another instance's private field is allowed because both objects are
            // Sys_shop. The copy's data is entirely what EntityCustom.Clone returns.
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
        public static string ConnectValuesWithChar(IList<Sys_shop> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, so callers must check
            // the result for null before using it as text.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Entities are collected in list order. A null element throws
                // NullReferenceException here, before any joining happens.
                entList.Add(list[i].EntityCustom);
            }
            // Joining, wrapping and trimming are all done by ValuesConnectUtil. This method only
            // turns entities into their EntityCustom objects.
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
        public static string ConnectValuesWithChar(IList<Sys_shop> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the five-argument overload with ',' as connectChar, so a null or empty list
            // still returns null.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_shop> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list, not null, unlike ConnectValuesWithChar. A null
            // dt throws on dt.Rows.
            IList<Sys_shop> res = new List<Sys_shop>();
            Sys_shop ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity is made for each row, so rows never share an EntityCustom even
                // though ent is declared outside the loop.
                ent = new Sys_shop();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is stored under its DataTable name through SetValue, including
                    // columns no property reads. A property sees a value only when the column name
                    // equals its key. For example, a table of 2 rows and 3 columns makes 6
                    // SetValue calls and returns 2 entities.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
