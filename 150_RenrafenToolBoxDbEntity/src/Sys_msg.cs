/*
 * Holds one row of the sys_msg table: sender, receiver, title, content, read and delete states and
 * times. Each value is kept in a single EntityCustom store under a fixed key.
 * TransDataTableToEntityList fills new entities column by column from a DataTable, and the
 * properties convert the raw values with DataConvert when read. Clone copies the store into a new
 * entity, and ConnectValuesWithChar joins one field across a list through ValuesConnectUtil.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统消息表
    /// </summary>
    public class Sys_msg : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_msg()
        {
            // Every instance, including clones and converted rows, gets its store from here, so
            // its table name is always sys_msg.
            entityCus = new EntityCustom("sys_msg");//指定表名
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
            // The getter converts the stored value on every read; a DBNull loaded from a row stays
            // raw in the store until it is overwritten.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// content：内容
        /// </summary>
        public string Content
        {
            get { return DataConvert.ToString(entityCus["content"]); }
            set { entityCus["content"] = value; }
        }

        /// <summary>
        /// crtDate：创建时间
        /// </summary>
        public DateTime Crtdate
        {
            // crtDate and createdate are two different keys, so Crtdate and Createdate hold
            // separate values; setting one does not update the other.
            get { return DataConvert.ToDateTime(entityCus["crtDate"]); }
            set { entityCus["crtDate"] = value; }
        }

        /// <summary>
        /// isdo：是否已处理
        /// </summary>
        public int Isdo
        {
            // The state fields Isdo, Isread, Isreaddel and Issenddel are ints, not bools, so any
            // int is kept; this class gives no meaning to particular values.
            get { return DataConvert.ToInt(entityCus["isdo"]); }
            set { entityCus["isdo"] = value; }
        }

        /// <summary>
        /// isRead：是否已读
        /// </summary>
        public int Isread
        {
            // The key is mixed case (isRead), while the property is Isread. A column must use the
            // key's spelling to feed this getter.
            get { return DataConvert.ToInt(entityCus["isRead"]); }
            set { entityCus["isRead"] = value; }
        }

        /// <summary>
        /// isreaddel：接收人是否已删除
        /// </summary>
        public int Isreaddel
        {
            get { return DataConvert.ToInt(entityCus["isreaddel"]); }
            set { entityCus["isreaddel"] = value; }
        }

        /// <summary>
        /// issenddel：发送人是否已删除
        /// </summary>
        public int Issenddel
        {
            get { return DataConvert.ToInt(entityCus["issenddel"]); }
            set { entityCus["issenddel"] = value; }
        }

        /// <summary>
        /// receiver：接收人
        /// </summary>
        public string Receiver
        {
            // Receiver and Sender are free strings; no format or existence check is made here.
            get { return DataConvert.ToString(entityCus["receiver"]); }
            set { entityCus["receiver"] = value; }
        }

        /// <summary>
        /// reid：回复的消息编号
        /// </summary>
        public int Reid
        {
            // Reid is a plain int with no check that it matches another message's Id.
            get { return DataConvert.ToInt(entityCus["reid"]); }
            set { entityCus["reid"] = value; }
        }

        /// <summary>
        /// sender：发送人
        /// </summary>
        public string Sender
        {
            get { return DataConvert.ToString(entityCus["sender"]); }
            set { entityCus["sender"] = value; }
        }

        /// <summary>
        /// sendername：发送人名称
        /// </summary>
        public string Sendername
        {
            get { return DataConvert.ToString(entityCus["sendername"]); }
            set { entityCus["sendername"] = value; }
        }

        /// <summary>
        /// title：标题
        /// </summary>
        public string Title
        {
            get { return DataConvert.ToString(entityCus["title"]); }
            set { entityCus["title"] = value; }
        }

        /// <summary>
        /// sszgusername：工具箱用户名
        /// </summary>
        public string Sszgusername
        {
            // Stored and returned as a plain string; the key is used exactly as written.
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// createdate：创建时间
        /// </summary>
        public DateTime Createdate
        {
            get { return DataConvert.ToDateTime(entityCus["createdate"]); }
            set { entityCus["createdate"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_msg Clone()
        {
            Sys_msg newEnt = new Sys_msg();
            // Replaces the constructor's store with a clone of this one, so the copy carries what
            // EntityCustom.Clone reproduces.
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
        public static string ConnectValuesWithChar(IList<Sys_msg> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Stores are added in list order, and a null element fails here when its
                // EntityCustom is read.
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
        public static string ConnectValuesWithChar(IList<Sys_msg> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator and otherwise behaves like the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_msg> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_msg> res = new List<Sys_msg>();
            Sys_msg ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sys_msg();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies all columns, including any that no property reads. Each row becomes
                    // its own entity, a zero-row table gives an empty list, and dt must be
                    // non-null.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
