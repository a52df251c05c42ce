/*
 * Carries one shop row of the sys_shop table as typed properties: credentials, authorization
 * state, evaluation and item counters, process details and dates. All properties sit over one
 * EntityCustom keyed by column name. Rows come in through TransDataTableToEntityList, which copies
 * every DataTable column into a new instance. Clone duplicates the store for a separate copy.
 * ConnectValuesWithChar joins one column across a list of shops through ValuesConnectUtil and
 * gives null for a null or empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sys_shop表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sys_shop : BaseEntity
    {
        /// <summary>
        /// Holds every column value in the type it was set or loaded with. Conversion happens only
        /// when a getter runs DataConvert on it, so two reads of an unchanged key give the same
        /// converted result.
        /// </summary>
        private EntityCustom entityCus;

        public Sys_shop()
        {
            // Binds the store to the sys_shop table name at construction; every property
            // dereferences entityCus, so it must never be replaced with null.
            entityCus = new EntityCustom("sys_shop");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region 属性

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// appkey：应用Key
        /// </summary>
        public string Appkey
        {
            // The key and the property differ only in capitalisation; the DataTable column must be
            // named 'appkey' for a loaded row to fill it.
            get { return DataConvert.ToString(entityCus["appkey"]); }
            set { entityCus["appkey"] = value; }
        }

        /// <summary>
        /// appsecret：应用密钥
        /// </summary>
        public string Appsecret
        {
            // Returned exactly as stored. Nothing in this class masks or transforms it, so any
            // code that logs or joins this column sees the stored text.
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
            // Returned in its stored form; this class does no decryption, so a caller that needs
            // the plain code must decode it elsewhere.
            get { return DataConvert.ToString(entityCus["authcode"]); }
            set { entityCus["authcode"] = value; }
        }

        /// <summary>
        /// autologin：是否自动登录
        /// </summary>
        public bool Autologin
        {
            // Read through DataConvert.ToBoolean, while the flags Isdelete and Istmall use ToInt.
            // Each flag must be set and compared with the type its property declares.
            get { return DataConvert.ToBoolean(entityCus["autologin"]); }
            set { entityCus["autologin"] = value; }
        }

        /// <summary>
        /// awssecret：接口密钥
        /// </summary>
        public string Awssecret
        {
            // Stored and returned as plain text like Appsecret; no transformation happens on
            // either side.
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
            // Non-nullable here, unlike Crtdate in Sys_shopShip. A missing value surfaces as
            // whatever DataConvert.ToDateTime returns for it, never as null.
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime Expiresdate
        {
            // Expiresdate and Expiresin are separate columns. Nothing here derives one from the
            // other, so setting one leaves the other as it was.
            get { return DataConvert.ToDateTime(entityCus["expiresdate"]); }
            set { entityCus["expiresdate"] = value; }
        }

        /// <summary>
        /// 授权有效秒数
        /// </summary>
        public int Expiresin
        {
            // An int count of seconds kept apart from Expiresdate; no arithmetic between the two
            // happens in this class.
            get { return DataConvert.ToInt(entityCus["expiresin"]); }
            set { entityCus["expiresin"] = value; }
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
            // Bool, unlike the int Isdelete just below, even though both are yes/no columns in the
            // comments.
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
        }

        /// <summary>
        /// isDelete：是否删除
        /// </summary>
        public int Isdelete
        {
            // Kept as an int, so callers compare it with a number rather than test it as a flag;
            // the key is 'isDelete' with a capital D.
            get { return DataConvert.ToInt(entityCus["isDelete"]); }
            set { entityCus["isDelete"] = value; }
        }

        /// <summary>
        /// istmall：是否天猫店铺
        /// </summary>
        public int Istmall
        {
            // Also an int rather than a bool, read through DataConvert.ToInt like Isdelete.
            get { return DataConvert.ToInt(entityCus["istmall"]); }
            set { entityCus["istmall"] = value; }
        }

        /// <summary>
        /// modifydate：修改时间
        /// </summary>
        public DateTime Modifydate
        {
            // Not nullable, like Crtdate; each value comes through DataConvert.ToDateTime.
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
            // Stored and returned as plain text, the same as Appsecret and Awssecret.
            get { return DataConvert.ToString(entityCus["password"]); }
            set { entityCus["password"] = value; }
        }

        /// <summary>
        /// processid：进程编号
        /// </summary>
        public int Processid
        {
            // Processid and Processname are separate columns; nothing here looks up one from the
            // other.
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
            // The same 'sszgusername' key appears in Sys_userConfig, so both entities carry this
            // column under one spelling.
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // The key 'sysId' keeps its capital I, matching the same key in Sp_sysSort.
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
            // Another bool column read through DataConvert.ToBoolean, alongside Autologin and
            // Isdefault.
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

        #endregion

        /// <summary>
        /// The constructor's empty store is replaced by a copy of this one. Later sets on the
        /// clone's own store leave this instance's store untouched, to the depth EntityCustom.Clone
        /// copies.
        /// </summary>
        public Sys_shop Clone()
        {
            Sys_shop entity = new Sys_shop();
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_shop> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null before ValuesConnectUtil is reached.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // The shops' stores are gathered in list order, and fieldName is looked up in them as
            // a column key such as 'shopshowurl'.
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sys_shop> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates with ',' as the separator and the same wrap and trim choice.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sys_shop> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list, never null.
            IList<Sys_shop> list = new List<Sys_shop>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sys_shop entity = new Sys_shop();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each column is stored under its own name. A column no property reads is
                    // still kept and goes along in Clone and ConnectValuesWithChar.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
