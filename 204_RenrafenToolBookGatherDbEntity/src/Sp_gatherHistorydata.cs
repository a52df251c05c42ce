/*
 * Wraps one row of sp_gatherHistorydata, which records a book by ISBN and name with a modification
 * time. It exposes the stored values through typed properties over a private EntityCustom and
 * converts reads through DataConvert. TransDataTableToEntityList turns a query's DataTable into
 * these wrappers by copying every column under its name. Clone copies one record, and
 * ConnectValuesWithChar gathers the EntityCustom objects of a list for ValuesConnectUtil to join
 * one field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 已采集过的图书（按ISBN）
    /// </summary>
    public class Sp_gatherHistorydata : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_gatherHistorydata()
        {
            // Gives each instance its own EntityCustom tied to the table name.
            entityCus = new EntityCustom("sp_gatherHistorydata");//指定表名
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
        /// isbn：ISBN
        /// </summary>
        public string Isbn
        {
            // Reads the "isbn" key that a loaded row stores under that column name; the getter
            // only converts and does not validate the ISBN.
            get { return DataConvert.ToString(entityCus["isbn"]); }
            set { entityCus["isbn"] = value; }
        }

        /// <summary>
        /// bookname：书名
        /// </summary>
        public string Bookname
        {
            get { return DataConvert.ToString(entityCus["bookname"]); }
            set { entityCus["bookname"] = value; }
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
        public Sp_gatherHistorydata Clone()
        {
            Sp_gatherHistorydata newEnt = new Sp_gatherHistorydata();
            // The new record's data comes from entityCus.Clone(), not from the empty EntityCustom
            // its constructor made.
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
        public static string ConnectValuesWithChar(IList<Sp_gatherHistorydata> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null rather than an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Objects are added in list order; three records give ValuesConnectUtil three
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
        public static string ConnectValuesWithChar(IList<Sp_gatherHistorydata> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Delegates with ',' as the separator, so the null result on empty input is unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_gatherHistorydata> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_gatherHistorydata> res = new List<Sp_gatherHistorydata>();
            Sp_gatherHistorydata ent = null;
            // dt must not be null; each row becomes one new entity, and a table with no rows gives
            // an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_gatherHistorydata();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Columns are copied by name whether or not a property uses them, so extra
                    // query columns are kept in the entity too.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
