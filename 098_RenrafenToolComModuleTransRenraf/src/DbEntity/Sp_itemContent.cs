/*
 * Maps one row of the sp_itemContent table onto a typed object whose column values all live in a
 * single EntityCustom keyed by column name. Each property converts its column through DataConvert
 * on read and stores the raw value on write, so rows filled by TransDataTableToEntityList can be
 * read through the properties straight away. Clone and ConnectValuesWithChar work on that same
 * store instead of on the properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 甩手掌柜数据库的sp_itemContent表(列与工具箱的同名表相同，数据转移时写入)
    /// </summary>
    public class Sp_itemContent : BaseEntity
    {
        /// <summary>
        /// Sole holder of the column values; every property and helper goes through it, and Clone
        /// replaces it on the copy.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_itemContent()
        {
            // The table name handed to the store here is what binds this entity to sp_itemContent.
            entityCus = new EntityCustom("sp_itemContent");
        }

        public override EntityCustom EntityCustom
        {
            // Returns the live store, not a copy, so SetValue calls made through it change this
            // entity.
            get { return entityCus; }
        }

        #region 属性

        /// <summary>
        /// id：编号
        /// </summary>
        public int Id
        {
            // Setters keep the raw value and getters convert on every read, so a DBNull.Value
            // copied from a DataTable reaches DataConvert instead of being cast.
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
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        #endregion

        public Sp_itemContent Clone()
        {
            Sp_itemContent entity = new Sp_itemContent();
            // The store made by the constructor is dropped and replaced with a clone of this one.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 用connectChar字符连接属性fieldName的值；列表为空时返回null
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_itemContent> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null rather than an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sp_itemContent> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 从数据集中获取数据
        /// </summary>
        public static IList<Sp_itemContent> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_itemContent> list = new List<Sp_itemContent>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_itemContent entity = new Sp_itemContent();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Columns are copied under their own names, and getters look values up by
                    // their fixed keys such as itemId; an empty table gives an empty list.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
