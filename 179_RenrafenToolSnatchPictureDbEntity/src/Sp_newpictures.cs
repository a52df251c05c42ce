/*
 * Wraps one row of the sp_newpictures table in an EntityCustom keyed by column name. The typed
 * properties read through DataConvert and write raw values back. The static helpers work on lists:
 * one joins a chosen field's values into a string through ValuesConnectUtil, and the other builds
 * one entity per DataTable row from every column. Clone builds a new entity and gives it
 * entityCus.Clone() in place of this instance's store.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.SnatchPicture.DbEntity
{
    /// <summary>
    /// 抓取图片工具的商品图片表（主图、描述图、手机描述图、颜色图、角标图）
    /// </summary>
    public class Sp_newpictures : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_newpictures()
        {
            // The table name matches the table created in UpdateDbSql.
            entityCus = new EntityCustom("sp_newpictures");//指定表名
        }

        /// <summary>
        /// Holds every column value, and all properties reach it through key strings that must
        /// match the column names in the CREATE TABLE statement.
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
        /// itemId：商品编号（sp_item.id）
        /// </summary>
        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// url：图片网址
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        /// <summary>
        /// localpath：下载后的本地相对路径
        /// </summary>
        public string Localpath
        {
            get { return DataConvert.ToString(entityCus["localpath"]); }
            set { entityCus["localpath"] = value; }
        }

        /// <summary>
        /// picIndex：同类图片中的序号，从1开始
        /// </summary>
        public int Picindex
        {
            get { return DataConvert.ToInt(entityCus["picIndex"]); }
            set { entityCus["picIndex"] = value; }
        }

        /// <summary>
        /// picType：图片类型：1主图，2描述图，3手机描述图，4颜色（销售属性）图，5角标图
        /// </summary>
        public int PicType
        {
            // Values 1 to 5 follow the summary above; the getter converts whatever is stored
            // without checking the range.
            get { return DataConvert.ToInt(entityCus["picType"]); }
            set { entityCus["picType"] = value; }
        }

        /// <summary>
        /// isFilter：是否被尺寸过滤：0否，1是
        /// </summary>
        public int IsFilter
        {
            get { return DataConvert.ToInt(entityCus["isFilter"]); }
            set { entityCus["isFilter"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_newpictures Clone()
        {
            // Assigning the private field directly replaces the store that the new entity's
            // constructor created.
            Sp_newpictures newEnt = new Sp_newpictures();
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
        public static string ConnectValuesWithChar(IList<Sp_newpictures> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not a string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only each entity's EntityCustom is passed on, because ValuesConnectUtil works on
                // those.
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
        public static string ConnectValuesWithChar(IList<Sp_newpictures> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_newpictures> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list; a null dt throws as soon as Rows is read.
            IList<Sp_newpictures> res = new List<Sp_newpictures>();
            Sp_newpictures ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity is made for each row, so rows never share a store. Every result-set
                // column is copied by name, extra columns included.
                ent = new Sp_newpictures();
                foreach (DataColumn dc in dt.Columns)
                {
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
