/*
 * Maps one row of sys_shipTemplateLable onto a typed object whose many properties (font settings,
 * text fields and flags) all read and write one EntityCustom store created in the constructor. On
 * each read, bool columns go through DataConvert.ToBoolean, int columns through ToInt and strings
 * through ToString, while setters store the typed value under the column key.
 * TransDataTableToEntityList turns DataTable rows into instances. ConnectValuesWithChar joins one
 * field of a list by passing the stores to ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 快递单模板标签表
    /// </summary>
    public class Sys_shipTemplateLable : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_shipTemplateLable()
        {
            // The store exists from construction on; Clone also goes through this constructor
            // before replacing it.
            entityCus = new EntityCustom("sys_shipTemplateLable");//指定表名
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
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// sys_shiptemplate_id
        /// </summary>
        public int Sys_shiptemplate_id
        {
            // This column key, sys_shiptemplate_id, uses underscores unlike the other keys here,
            // so fieldName strings need this exact spelling.
            get { return DataConvert.ToInt(entityCus["sys_shiptemplate_id"]); }
            set { entityCus["sys_shiptemplate_id"] = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// fontbold
        /// </summary>
        public bool Fontbold
        {
            // Each font flag is its own bool column; reading converts through
            // DataConvert.ToBoolean, and writing stores the bool given.
            get { return DataConvert.ToBoolean(entityCus["fontbold"]); }
            set { entityCus["fontbold"] = value; }
        }

        /// <summary>
        /// fontcharset
        /// </summary>
        public int Fontcharset
        {
            // Fontcharset and Fontheight are ints with no range check in this class; whatever int
            // is set is stored.
            get { return DataConvert.ToInt(entityCus["fontcharset"]); }
            set { entityCus["fontcharset"] = value; }
        }

        /// <summary>
        /// fontcolorrgb
        /// </summary>
        public string Fontcolorrgb
        {
            // Fontcolorrgb is kept as a string; its format is not checked or parsed here.
            get { return DataConvert.ToString(entityCus["fontcolorrgb"]); }
            set { entityCus["fontcolorrgb"] = value; }
        }

        /// <summary>
        /// fontheight
        /// </summary>
        public int Fontheight
        {
            get { return DataConvert.ToInt(entityCus["fontheight"]); }
            set { entityCus["fontheight"] = value; }
        }

        /// <summary>
        /// fontitalic
        /// </summary>
        public bool Fontitalic
        {
            get { return DataConvert.ToBoolean(entityCus["fontitalic"]); }
            set { entityCus["fontitalic"] = value; }
        }

        /// <summary>
        /// fontname
        /// </summary>
        public string Fontname
        {
            get { return DataConvert.ToString(entityCus["fontname"]); }
            set { entityCus["fontname"] = value; }
        }

        /// <summary>
        /// fontstrikeout
        /// </summary>
        public bool Fontstrikeout
        {
            get { return DataConvert.ToBoolean(entityCus["fontstrikeout"]); }
            set { entityCus["fontstrikeout"] = value; }
        }

        /// <summary>
        /// fontunderline
        /// </summary>
        public bool Fontunderline
        {
            get { return DataConvert.ToBoolean(entityCus["fontunderline"]); }
            set { entityCus["fontunderline"] = value; }
        }

        /// <summary>
        /// location
        /// </summary>
        public string Location
        {
            // Location and Labelsize are strings, not numeric types, so whatever they hold stays
            // unparsed in this class.
            get { return DataConvert.ToString(entityCus["location"]); }
            set { entityCus["location"] = value; }
        }

        /// <summary>
        /// labelsize
        /// </summary>
        public string Labelsize
        {
            get { return DataConvert.ToString(entityCus["labelsize"]); }
            set { entityCus["labelsize"] = value; }
        }

        /// <summary>
        /// show
        /// </summary>
        public bool Show
        {
            // Show, Isbase and the font flags are bools, whereas Del is an int.
            get { return DataConvert.ToBoolean(entityCus["show"]); }
            set { entityCus["show"] = value; }
        }

        /// <summary>
        /// isbase
        /// </summary>
        public bool Isbase
        {
            get { return DataConvert.ToBoolean(entityCus["isbase"]); }
            set { entityCus["isbase"] = value; }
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
        /// remark
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_shipTemplateLable Clone()
        {
            Sys_shipTemplateLable newEnt = new Sys_shipTemplateLable();
            // The copy gets a clone of this store in place of the constructor's empty one, so
            // every label field comes along in one step.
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
        public static string ConnectValuesWithChar(IList<Sys_shipTemplateLable> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, for a null or empty list.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only the stores are collected, in list order; fieldName is then a store key such
                // as fontname.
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
        public static string ConnectValuesWithChar(IList<Sys_shipTemplateLable> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as calling the five-argument form with ',' as separator, e.g. (list, "id",
            // wrap, true) becomes (list, "id", ',', wrap, true).
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_shipTemplateLable> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_shipTemplateLable> res = new List<Sys_shipTemplateLable>();
            Sys_shipTemplateLable ent = null;
            // Builds one instance per row in row order; an empty table gives an empty list and a
            // null dt throws at dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_shipTemplateLable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies each column raw under its DataTable name; a query that selects fewer
                    // columns never sets the other keys, and their getters see whatever the store
                    // returns for a key it lacks.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
