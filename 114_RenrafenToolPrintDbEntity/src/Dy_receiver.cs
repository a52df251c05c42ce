/*
 * Maps rows of the dy_receiver table onto entities backed by one EntityCustom store keyed by
 * column name: a default flag, province, city and area, and sender contact details.
 * TransDataTableToEntityList creates an entity for each row and copies every column into it. The
 * typed properties convert through DataConvert on each read and store directly on write. Clone
 * copies through the store, and ConnectValuesWithChar passes the stores of a list to
 * ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Print.DbEntity
{
    /// <summary>
    /// table dy_receiver's entity
    /// Generared on 2015/8/13 10:31:12
    /// 
    /// 收件地址管理
    /// </summary>
    public class Dy_receiver : BaseEntity
    {
        /// <summary>
        /// Named after the table; the properties and the EntityCustom accessor all read and write
        /// this single instance.
        /// </summary>
        private EntityCustom entityCus = new EntityCustom("dy_receiver");

        public override EntityCustom EntityCustom
        {
            get
            {
                // Returns the field itself, so SetValue calls made through it change what the
                // properties return.
                return this.entityCus;
            }
        }

#region 实体属性

        /// <summary>
        ///  Id
        /// </summary>
        public int Id
        {
            get
            {
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }

        /// <summary>
        ///  Isdefalut
        /// </summary>
        public bool Isdefalut
        {
            get
            {
                // The key is spelled "isdefalut", matching the property name; a column spelled
                // otherwise would be stored under that other key and not read here.
                return DataConvert.ToBoolean(entityCus["isdefalut"]);
            }
            set
            {
                entityCus["isdefalut"] = value;
            }
        }

        /// <summary>
        ///  Province
        /// </summary>
        public string Province
        {
            get
            {
                // Province, City and Area are separate strings here; this class never combines
                // them.
                return DataConvert.ToString(entityCus["province"]);
            }
            set
            {
                entityCus["province"] = value;
            }
        }

        /// <summary>
        ///  City
        /// </summary>
        public string City
        {
            get
            {
                return DataConvert.ToString(entityCus["city"]);
            }
            set
            {
                entityCus["city"] = value;
            }
        }

        /// <summary>
        ///  Area
        /// </summary>
        public string Area
        {
            get
            {
                return DataConvert.ToString(entityCus["area"]);
            }
            set
            {
                entityCus["area"] = value;
            }
        }

        /// <summary>
        ///  Sendername
        /// </summary>
        public string Sendername
        {
            get
            {
                return DataConvert.ToString(entityCus["sendername"]);
            }
            set
            {
                entityCus["sendername"] = value;
            }
        }

        /// <summary>
        ///  Sendertel
        /// </summary>
        public string Sendertel
        {
            get
            {
                return DataConvert.ToString(entityCus["sendertel"]);
            }
            set
            {
                entityCus["sendertel"] = value;
            }
        }

        /// <summary>
        ///  Sendertel2
        /// </summary>
        public string Sendertel2
        {
            get
            {
                // This key is "senderTel2" with a capital T, unlike "sendertel" above, so the
                // column feeding it must match that name under EntityCustom's key comparison.
                return DataConvert.ToString(entityCus["senderTel2"]);
            }
            set
            {
                entityCus["senderTel2"] = value;
            }
        }

        /// <summary>
        ///  Sendercompanyname
        /// </summary>
        public string Sendercompanyname
        {
            get
            {
                return DataConvert.ToString(entityCus["sendercompanyname"]);
            }
            set
            {
                entityCus["sendercompanyname"] = value;
            }
        }

        /// <summary>
        ///  Senderaddress
        /// </summary>
        public string Senderaddress
        {
            get
            {
                return DataConvert.ToString(entityCus["senderaddress"]);
            }
            set
            {
                entityCus["senderaddress"] = value;
            }
        }

        /// <summary>
        ///  Senderpostcode
        /// </summary>
        public string Senderpostcode
        {
            get
            {
                return DataConvert.ToString(entityCus["senderpostcode"]);
            }
            set
            {
                entityCus["senderpostcode"] = value;
            }
        }

        /// <summary>
        ///  Userdefine
        /// </summary>
        public string Userdefine
        {
            get
            {
                // Free text; this class checks no format on it.
                return DataConvert.ToString(entityCus["userdefine"]);
            }
            set
            {
                entityCus["userdefine"] = value;
            }
        }

#endregion



        /// <summary>
        /// 复制当前实体
        /// </summary>
        /// <returns></returns>
        public Dy_receiver Clone()
        {
            Dy_receiver entity = new Dy_receiver();
            // Swaps the store made by the constructor for what entityCus.Clone returns, so the
            // copy does not hold this entity's field instance.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_receiver> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Gives null, not an empty string, when the list is null or empty.
            if (list == null || list.Count <= 0)
                return null;

            IList<EntityCustom> tmpList = new List<EntityCustom>();

            for (int i = 0; i < list.Count; i++)
            {
                // List order is preserved; a null element throws NullReferenceException.
                tmpList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_receiver> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates using ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// method:TransDataTableToEntityList
        /// why:把一个数据库表转为实体列表
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static IList<Dy_receiver> TransDataTableToEntityList(DataTable dt)
        {
            IList<Dy_receiver> entityList = new List<Dy_receiver>();

            // Reassigned with a new Dy_receiver on every row, so list entries never share a store.
            Dy_receiver entity = null;

            // No rows give an empty list; a null dt throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Dy_receiver();

                foreach (DataColumn column in dt.Columns)
                {
                    // Every column is copied under its own name, unconverted. For example, two
                    // rows and three columns make six SetValue calls, and DataConvert only runs
                    // later when a getter is read.
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }

                entityList.Add(entity);
            }

            return entityList;
        }
    }
}
