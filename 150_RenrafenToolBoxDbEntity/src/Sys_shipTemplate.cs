/*
 * Maps one row of sys_shipTemplate onto a typed object whose properties read and write one
 * EntityCustom store made in the constructor. Besides ints and strings, it has two bool columns,
 * isbase and issystemtemplate, read through DataConvert.ToBoolean, and width and height as ints.
 * Clone copies the store into a new instance, and TransDataTableToEntityList fills instances from
 * DataTable rows column by column. ConnectValuesWithChar joins one field of a list through
 * ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 快递单模板表
    /// </summary>
    public class Sys_shipTemplate : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_shipTemplate()
        {
            // The store is created here, so an instance is usable as soon as it is constructed;
            // all properties index it directly.
            entityCus = new EntityCustom("sys_shipTemplate");//指定表名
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
        /// shipcompanyid
        /// </summary>
        public int Shipcompanyid
        {
            // Shipcompanyid and Shipcompanyname are stored independently; setting one never
            // updates the other.
            get { return DataConvert.ToInt(entityCus["shipcompanyid"]); }
            set { entityCus["shipcompanyid"] = value; }
        }

        /// <summary>
        /// shipcompanyname
        /// </summary>
        public string Shipcompanyname
        {
            get { return DataConvert.ToString(entityCus["shipcompanyname"]); }
            set { entityCus["shipcompanyname"] = value; }
        }

        /// <summary>
        /// backgroundimage
        /// </summary>
        public string Backgroundimage
        {
            get { return DataConvert.ToString(entityCus["backgroundimage"]); }
            set { entityCus["backgroundimage"] = value; }
        }

        /// <summary>
        /// width
        /// </summary>
        public int Width
        {
            // Width and Height are plain ints with no range check; any int, including zero or a
            // negative value, is stored as given.
            get { return DataConvert.ToInt(entityCus["width"]); }
            set { entityCus["width"] = value; }
        }

        /// <summary>
        /// height
        /// </summary>
        public int Height
        {
            get { return DataConvert.ToInt(entityCus["height"]); }
            set { entityCus["height"] = value; }
        }

        /// <summary>
        /// isbase
        /// </summary>
        public bool Isbase
        {
            // Bool columns are converted by DataConvert.ToBoolean on every read, whatever type the
            // DataTable column held, while writes store a bool.
            get { return DataConvert.ToBoolean(entityCus["isbase"]); }
            set { entityCus["isbase"] = value; }
        }

        /// <summary>
        /// issystemtemplate
        /// </summary>
        public bool Issystemtemplate
        {
            get { return DataConvert.ToBoolean(entityCus["issystemtemplate"]); }
            set { entityCus["issystemtemplate"] = value; }
        }

        /// <summary>
        /// prototypeid
        /// </summary>
        public int Prototypeid
        {
            // Prototypeid is an int column like Shipcompanyid; this class only stores it and reads
            // it back.
            get { return DataConvert.ToInt(entityCus["prototypeid"]); }
            set { entityCus["prototypeid"] = value; }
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
        public Sys_shipTemplate Clone()
        {
            Sys_shipTemplate newEnt = new Sys_shipTemplate();
            // Swaps the constructor's empty store for a clone of this one, so the copy returns the
            // same property values.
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
        public static string ConnectValuesWithChar(IList<Sys_shipTemplate> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // An empty or null list returns null instead of calling ValuesConnectUtil.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // The stores carry the column keys, so fieldName is a key like shipcompanyname,
                // not Shipcompanyname.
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
        public static string ConnectValuesWithChar(IList<Sys_shipTemplate> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // The separator defaults to ','.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_shipTemplate> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_shipTemplate> res = new List<Sys_shipTemplate>();
            Sys_shipTemplate ent = null;
            // Builds one instance per row in table order; a null dt throws at dt.Rows and an empty
            // table returns an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_shipTemplate();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Columns are stored raw under their DataTable names; the bool and int
                    // conversions happen only when a property is read.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
