/*
 * Maps rows of the dy_Template table onto entities that keep every column value in one
 * EntityCustom store and expose typed views of it: int sizes and offsets, bool flags, a DateTime
 * and strings. TransDataTableToEntityList builds one entity per DataTable row by copying each
 * column into a fresh store, and the getters convert stored values through DataConvert on every
 * read. Clone hands the copy the result of cloning the store, and ConnectValuesWithChar passes the
 * stores of a list to ValuesConnectUtil to join one named field.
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
    /// table dy_Template's entity
    /// Generared on 2015/8/13 10:31:11
    /// 
    /// 模板定义表
    /// </summary>
    public class Dy_Template : BaseEntity
    {
        /// <summary>
        /// Created with the table name; every property and the overridden EntityCustom accessor
        /// share this instance, so a write through either path is seen by the other.
        /// </summary>
        private EntityCustom entityCus = new EntityCustom("dy_Template");

        public override EntityCustom EntityCustom
        {
            get
            {
                // Returns the field itself, not a copy, so the SetValue calls made by
                // TransDataTableToEntityList land in the same store the typed properties read.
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
                // Stored as a boxed int under "id"; the getter converts it back on each read.
                entityCus["id"] = value;
            }
        }

        /// <summary>
        ///  Templatename
        /// </summary>
        public string Templatename
        {
            get
            {
                return DataConvert.ToString(entityCus["templatename"]);
            }
            set
            {
                entityCus["templatename"] = value;
            }
        }

        /// <summary>
        ///  Shipcompanyid
        /// </summary>
        public int Shipcompanyid
        {
            get
            {
                return DataConvert.ToInt(entityCus["shipcompanyid"]);
            }
            set
            {
                entityCus["shipcompanyid"] = value;
            }
        }

        /// <summary>
        ///  Shipcompanycode
        /// </summary>
        public string Shipcompanycode
        {
            get
            {
                return DataConvert.ToString(entityCus["shipcompanycode"]);
            }
            set
            {
                entityCus["shipcompanycode"] = value;
            }
        }

        /// <summary>
        ///  Width
        /// </summary>
        public int Width
        {
            get
            {
                // Width, Height and the two offsets are all plain ints here; nothing in this class
                // checks their range or sign.
                return DataConvert.ToInt(entityCus["width"]);
            }
            set
            {
                entityCus["width"] = value;
            }
        }

        /// <summary>
        ///  Height
        /// </summary>
        public int Height
        {
            get
            {
                return DataConvert.ToInt(entityCus["height"]);
            }
            set
            {
                entityCus["height"] = value;
            }
        }

        /// <summary>
        ///  Horizontaloff
        /// </summary>
        public int Horizontaloff
        {
            get
            {
                return DataConvert.ToInt(entityCus["horizontaloff"]);
            }
            set
            {
                entityCus["horizontaloff"] = value;
            }
        }

        /// <summary>
        ///  Verticaloff
        /// </summary>
        public int Verticaloff
        {
            get
            {
                return DataConvert.ToInt(entityCus["verticaloff"]);
            }
            set
            {
                entityCus["verticaloff"] = value;
            }
        }

        /// <summary>
        ///  Isformula
        /// </summary>
        public bool Isformula
        {
            get
            {
                // The stored value goes through DataConvert.ToBoolean on every read, as with
                // IsSystemTemplate below.
                return DataConvert.ToBoolean(entityCus["isformula"]);
            }
            set
            {
                entityCus["isformula"] = value;
            }
        }

        /// <summary>
        ///  Imagepath
        /// </summary>
        public string Imagepath
        {
            get
            {
                return DataConvert.ToString(entityCus["imagepath"]);
            }
            set
            {
                entityCus["imagepath"] = value;
            }
        }

        /// <summary>
        ///  Cnprintencryptionstring
        /// </summary>
        public string Cnprintencryptionstring
        {
            get
            {
                return DataConvert.ToString(entityCus["cnprintencryptionstring"]);
            }
            set
            {
                entityCus["cnprintencryptionstring"] = value;
            }
        }

        /// <summary>
        ///  Moditytime
        /// </summary>
        public DateTime Moditytime
        {
            get
            {
                // Converted with DataConvert.ToDateTime; the setter stores the DateTime as given.
                return DataConvert.ToDateTime(entityCus["moditytime"]);
            }
            set
            {
                entityCus["moditytime"] = value;
            }
        }

        /// <summary>
        ///  IsSystemTemplate
        /// </summary>
        public bool IsSystemTemplate
        {
            get
            {
                // The key here is "isSystemTemplate" in mixed case, unlike the all-lowercase keys
                // above, so the column copied in by TransDataTableToEntityList must match it under
                // whatever key comparison EntityCustom uses.
                return DataConvert.ToBoolean(entityCus["isSystemTemplate"]);
            }
            set
            {
                entityCus["isSystemTemplate"] = value;
            }
        }

#endregion



        /// <summary>
        /// 复制当前实体
        /// </summary>
        /// <returns></returns>
        public Dy_Template Clone()
        {
            Dy_Template entity = new Dy_Template();
            // Replaces the store the constructor created; the copy ends up with whatever
            // entityCus.Clone returns, not this entity's instance.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:11
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_Template> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, before anything is
            // passed on.
            if (list == null || list.Count <= 0)
                return null;

            IList<EntityCustom> tmpList = new List<EntityCustom>();

            for (int i = 0; i < list.Count; i++)
            {
                // Entities are read in list order; a null element throws NullReferenceException.
                tmpList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:11
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_Template> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// method:TransDataTableToEntityList
        /// why:把一个数据库表转为实体列表
        /// CreateTime:2015-8-13 10:31:11
        /// </summary>
        public static IList<Dy_Template> TransDataTableToEntityList(DataTable dt)
        {
            IList<Dy_Template> entityList = new List<Dy_Template>();

            Dy_Template entity = null;

            // For a table of three rows this runs three times and returns three separate entities;
            // zero rows give an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Dy_Template();

                foreach (DataColumn column in dt.Columns)
                {
                    // Copies each column under its column name, so extra columns are kept too. Raw
                    // cell values, including DBNull, are stored unconverted, and only the getters
                    // convert them.
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }

                entityList.Add(entity);
            }

            return entityList;
        }
    }
}
