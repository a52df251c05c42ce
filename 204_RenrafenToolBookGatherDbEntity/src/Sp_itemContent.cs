/*
 * Maps one row of the sp_itemContent table to an entity whose properties read and write one keyed
 * EntityCustom store. Getters convert through DataConvert on each read, and setters store the
 * typed value under the exact column key. TransDataTableToEntityList builds one entity per
 * DataTable row, ConnectValuesWithChar passes the stores of a list to ValuesConnectUtil, and Clone
 * copies a store into a new entity.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 产品描述表
    /// </summary>
    public class Sp_itemContent : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_itemContent()
        {
            // Each instance gets its own store named for the table, so entities built this way
            // share no values.
            entityCus = new EntityCustom("sp_itemContent");//指定表名
        }

        /// <summary>
        /// Backing store for every column. Clone assigns this private field on the new instance
        /// directly.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the live store, so writes through it are seen by the properties and the
            // other way round.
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
        /// content：内容
        /// </summary>
        public string Content
        {
            // Content and Wirelessdesc are separate string columns. Setting one never fills the
            // other.
            get { return DataConvert.ToString(entityCus["content"]); }
            set { entityCus["content"] = value; }
        }

        /// <summary>
        /// faultreason：错误原因
        /// </summary>
        public string Faultreason
        {
            get { return DataConvert.ToString(entityCus["faultreason"]); }
            set { entityCus["faultreason"] = value; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            // Mixed-case key "itemId". The property name Itemid differs in case, so pass "itemId"
            // when naming the column in ConnectValuesWithChar.
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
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
        /// uploadfailmsg：上传失败信息
        /// </summary>
        public string Uploadfailmsg
        {
            // Faultreason and Uploadfailmsg are independent string columns, and neither is cleared
            // when the other is set.
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        /// <summary>
        /// wirelessdesc：手机详情
        /// </summary>
        public string Wirelessdesc
        {
            get { return DataConvert.ToString(entityCus["wirelessdesc"]); }
            set { entityCus["wirelessdesc"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_itemContent Clone()
        {
            // The store made by the constructor is replaced on the next line by a clone of this
            // one, so how deep the copy goes is decided by EntityCustom.Clone.
            Sp_itemContent newEnt = new Sp_itemContent();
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
        public static string ConnectValuesWithChar(IList<Sp_itemContent> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null without calling ValuesConnectUtil. A null element
            // throws at list[i].EntityCustom.
            if (list == null || list.Count <= 0) { return null; }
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
        public static string ConnectValuesWithChar(IList<Sp_itemContent> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_itemContent> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_itemContent> res = new List<Sp_itemContent>();
            Sp_itemContent ent = null;
            // A null dt throws here. An empty table yields an empty list, not null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_itemContent();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by name, so extra columns are kept in the store even
                    // without a property. Database nulls are stored as DBNull.Value.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
