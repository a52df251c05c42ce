/*
 * Holds one sp_pictures row in an EntityCustom store keyed by column name and exposes its columns
 * as typed properties. Reads go through DataConvert each time, while writes store the value as
 * given, so data loaded from a DataTable by TransDataTableToEntityList keeps its database types
 * until a property is read. The static helpers and Clone bypass the properties and work on the
 * store itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_pictures表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_pictures : BaseEntity
    {
        /// <summary>
        /// Every property reads and writes this store; it is the only state the entity has.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_pictures()
        {
            // Binds the store to the sp_pictures table by name.
            entityCus = new EntityCustom("sp_pictures");
        }

        public override EntityCustom EntityCustom
        {
            // Hands out the store itself, which is how TransDataTableToEntityList fills a new
            // entity.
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
        /// ismodify：是否修改
        /// </summary>
        public int Ismodify
        {
            // Exposed as an int rather than a bool; the code here gives no meaning to particular
            // values.
            get { return DataConvert.ToInt(entityCus["ismodify"]); }
            set { entityCus["ismodify"] = value; }
        }

        /// <summary>
        /// itemId：商品编号
        /// </summary>
        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemId"]); }
            set { entityCus["itemId"] = value; }
        }

        /// <summary>
        /// keys：网店中的编号
        /// </summary>
        public string Keys
        {
            get { return DataConvert.ToString(entityCus["keys"]); }
            set { entityCus["keys"] = value; }
        }

        /// <summary>
        /// localpath：本地路径
        /// </summary>
        public string Localpath
        {
            get { return DataConvert.ToString(entityCus["localpath"]); }
            set { entityCus["localpath"] = value; }
        }

        /// <summary>
        /// picIndex：图片序号
        /// </summary>
        public int Picindex
        {
            // TransDataTableToEntityList stores each column under its column name, and this getter
            // looks the value up by the key picIndex.
            get { return DataConvert.ToInt(entityCus["picIndex"]); }
            set { entityCus["picIndex"] = value; }
        }

        /// <summary>
        /// shopid：店铺编号
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// url：地址
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        #endregion

        public Sp_pictures Clone()
        {
            Sp_pictures entity = new Sp_pictures();
            // The copy keeps the constructor's new instance but swaps its store for a clone of
            // this one's.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pictures> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                // Null or empty input returns null, never an empty string.
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // A null element would throw here when its EntityCustom is read.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_pictures> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated variant of the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_pictures> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_pictures> list = new List<Sp_pictures>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_pictures entity = new Sp_pictures();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            // Returns an empty list, not null, for a table without rows; a null dt throws at
            // dt.Rows.
            return list;
        }
    }
}
