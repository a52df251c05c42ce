/*
 * Represents one row of the "sp_waitDownloadItem" table, an item queued for download with its
 * detail page address, its key in the online shop, a download state and any failure message.
 * Column values live in a private EntityCustom store, and the typed properties read them through
 * DataConvert and write raw values back. TransDataTableToEntityList loads queued items from a
 * DataTable by column name. ConnectValuesWithChar joins one field across a list through
 * ValuesConnectUtil, and Clone copies the store into a new instance.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 待下载产品表
    /// </summary>
    public class Sp_waitDownloadItem : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_waitDownloadItem()
        {
            // A new instance starts with an empty store tagged "sp_waitDownloadItem".
            entityCus = new EntityCustom("sp_waitDownloadItem");//指定表名
        }

        /// <summary>
        /// This store is the single holder of column values. Both Clone and the row loader work on
        /// it directly.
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
        /// detailurl：商品详细页地址
        /// </summary>
        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }

        /// <summary>
        /// downloadfailmsg：下载失败信息
        /// </summary>
        public string Downloadfailmsg
        {
            get { return DataConvert.ToString(entityCus["downloadfailmsg"]); }
            set { entityCus["downloadfailmsg"] = value; }
        }

        /// <summary>
        /// downloadstate：下载状态
        /// </summary>
        public int Downloadstate
        {
            // The state is a plain int under "downloadstate". This class defines no names for its
            // values.
            get { return DataConvert.ToInt(entityCus["downloadstate"]); }
            set { entityCus["downloadstate"] = value; }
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
        /// name：名称
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// onlineKey：网店中的商品编号
        /// </summary>
        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlineKey"]); }
            set { entityCus["onlineKey"] = value; }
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
        /// sysid：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            // The key is spelled "sysid" here, while Sp_property and Sp_sysSort use "sysId". Each
            // class reads only the key spelled in its own code.
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_waitDownloadItem Clone()
        {
            Sp_waitDownloadItem newEnt = new Sp_waitDownloadItem();
            // The clone's store comes from EntityCustom.Clone and replaces the empty one made by
            // its constructor.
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
        public static string ConnectValuesWithChar(IList<Sp_waitDownloadItem> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null and skips the utility call.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // The stores are added in list order, so the joined output follows the list's
                // order.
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
        public static string ConnectValuesWithChar(IList<Sp_waitDownloadItem> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A comma is supplied as the separator, and every other argument is passed through.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_waitDownloadItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_waitDownloadItem> res = new List<Sp_waitDownloadItem>();
            Sp_waitDownloadItem ent = null;
            // The loop runs once per row and makes one new entity each time. An empty table leaves
            // the result list empty.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_waitDownloadItem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied, so extra columns in a query end up in the store even
                    // when no property reads them.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            // The result is never null for a non-null table, unlike ConnectValuesWithChar, which
            // returns null for empty input.
            return res;
        }

    }
}
