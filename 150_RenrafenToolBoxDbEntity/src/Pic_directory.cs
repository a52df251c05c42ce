/*
 * Wraps one row of the pic_directory table. Every value is kept in one EntityCustom keyed by
 * column name, and each property converts through DataConvert on read and stores the raw value on
 * write. Clone gives an independent entity over a cloned EntityCustom. TransDataTableToEntityList
 * builds one entity per DataTable row with every column copied. ConnectValuesWithChar joins one
 * field across a list through ValuesConnectUtil, with a comma by default.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 图片目录表
    /// </summary>
    public class Pic_directory : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Pic_directory()
        {
            // The table name is fixed here. The keys below are spelled as the columns are,
            // including dicrctorydesc and parentId.
            entityCus = new EntityCustom("pic_directory");//指定表名
        }

        /// <summary>
        /// The only storage for field values. The EntityCustom property exposes this same object,
        /// so writes through it change what the properties return.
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
        /// del：删除标记（1为已删除）
        /// </summary>
        public int Del
        {
            // Stored and read as a plain int; nothing here limits it to particular values.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// dicrctorydesc：目录说明
        /// </summary>
        public string Dicrctorydesc
        {
            // The key is dicrctorydesc, matching the property name Dicrctorydesc letter for
            // letter.
            get { return DataConvert.ToString(entityCus["dicrctorydesc"]); }
            set { entityCus["dicrctorydesc"] = value; }
        }

        /// <summary>
        /// directoryname：目录名称
        /// </summary>
        public string Directoryname
        {
            get { return DataConvert.ToString(entityCus["directoryname"]); }
            set { entityCus["directoryname"] = value; }
        }

        /// <summary>
        /// parentdirectoryname：上级目录名称
        /// </summary>
        public string Parentdirectoryname
        {
            // The parent's name and the parent's number sit under separate keys. Setting one never
            // updates the other.
            get { return DataConvert.ToString(entityCus["parentdirectoryname"]); }
            set { entityCus["parentdirectoryname"] = value; }
        }

        /// <summary>
        /// parentId：上级编号
        /// </summary>
        public int Parentid
        {
            // Stored as an int under parentId, separate from Parentdirectoryname.
            get { return DataConvert.ToInt(entityCus["parentId"]); }
            set { entityCus["parentId"] = value; }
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
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Pic_directory Clone()
        {
            Pic_directory newEnt = new Pic_directory();
            // Replaces the EntityCustom made by the new entity's constructor with a clone of this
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
        public static string ConnectValuesWithChar(IList<Pic_directory> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list rather than an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each entity's own EntityCustom is passed along, not a copy.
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
        public static string ConnectValuesWithChar(IList<Pic_directory> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Supplies a comma as the separator to the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Pic_directory> TransDataTableToEntityList(DataTable dt)
        {
            IList<Pic_directory> res = new List<Pic_directory>();
            Pic_directory ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity for every row, so no two rows share an EntityCustom.
                ent = new Pic_directory();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its DataTable name. Columns without a matching
                    // property are still kept and can be read through EntityCustom.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
