/*
 * Wraps one row of the sp_listOperation table as a typed object: each property reads and writes a
 * named slot in a single EntityCustom created with that table name, converting values through
 * DataConvert on the way out. The static helpers turn a DataTable into a list of these objects
 * column by column, and join one field's values across a list by handing the underlying
 * EntityCustom objects to ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    public class Sp_listOperation:BaseEntity
    {
        /// <summary>
        /// Backing store for all properties; the EntityCustom override returns this same object, so
        /// helpers that go through EntityCustom see the values the properties set.
        /// </summary>
        private EntityCustom entityCus;
        public Sp_listOperation()
        {
            // tableName is a const, so it already has its value when the constructor runs, even
            // though it is declared below.
            entityCus =new EntityCustom(tableName);
        }
       
        const string tableName="sp_listOperation";
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region 属性

         // Id{get;set;}
        public int Id
        {
            get
            {
                // Each property maps to one lowercase key in entityCus; the setter stores the
                // value as given and the getter converts it on every read.
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] =value;
            }
        }

        // shopId{get;set;}
        public int Shopid
        {
            get
            {
                return DataConvert.ToInt(entityCus["shopid"]);
            }
            set
            {
                entityCus["shopid"] =value;
            }
        }

        // itemId{get;set;}
        public int Itemid
        {
            get
            {
                return DataConvert.ToInt(entityCus["itemid"]);
            }
            set
            {
                entityCus["itemid"] =value;
            }
        }

        // operationType{get;set;}
        public int Operationtype
        {
            get
            {
                return DataConvert.ToInt(entityCus["operationtype"]);
            }
            set
            {
                entityCus["operationtype"] =value;
            }
        }

        // onLineKey{get;set;}
        public string Onlinekey
        {
            get
            {
                return DataConvert.ToString(entityCus["onlinekey"]);
            }
            set
            {
                entityCus["onlinekey"] =value;
            }
        }

        // isUpload{get;set;}
        public int Isupload
        {
            get
            {
                return DataConvert.ToInt(entityCus["isupload"]);
            }
            set
            {
                entityCus["isupload"] =value;
            }
        }

        // modifytime{get;set;}
        public DateTime Modifytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["modifytime"]);
            }
            set
            {
                entityCus["modifytime"] =value;
            }
        }

        // uploadFailMsg{get;set;}
        public string Uploadfailmsg
        {
            get
            {
                return DataConvert.ToString(entityCus["uploadfailmsg"]);
            }
            set
            {
                entityCus["uploadfailmsg"] =value;
            }
        }

        // dataPart{get;set;}
        public string Datapart
        {
            get
            {
                return DataConvert.ToString(entityCus["datapart"]);
            }
            set
            {
                entityCus["datapart"] =value;
            }
        }
        #endregion
        
        #region 方法
        public Sp_listOperation Clone()
        {
            // The fresh object's own EntityCustom is replaced by entityCus.Clone(), so the result
            // holds that clone rather than this instance's store.
            Sp_listOperation result=new Sp_listOperation();
            result.entityCus = this.entityCus.Clone();
            return result;
        }
        #region 集合值合成
        public static string ConnectValuesWithChar(IList<Sp_listOperation> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            
            // A null or empty list yields null instead of an empty string.
            if (list != null && list.Count > 0)
            {
                // Each entity is reduced to its EntityCustom so ValuesConnectUtil can do the
                // joining, in the list's order.
                IList<EntityCustom> customList = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    customList.Add(list[i].EntityCustom);
                }
                return ValuesConnectUtil.ConnectValuesWithChar(customList, fieldName, connectChar, wrapCharType, trim);
            }
            return null;
        }
        public static string ConnectValuesWithChar(IList<Sp_listOperation> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Defaults the separator to a comma.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        #endregion
        #region 数据表转换成实体对象列表
        public static IList<Sp_listOperation> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            // An empty table returns an empty list, never null.
            IList<Sp_listOperation> result = new List<Sp_listOperation>();
            Sp_listOperation model = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity per row keeps rows from sharing one store.
                model = new Sp_listOperation();

                // Every column is copied under its column name; for example, a table of 3 rows and
                // 2 columns yields 3 entities with 2 SetValue calls each.
                foreach (System.Data.DataColumn c in dt.Columns)
                {
                    model.EntityCustom.SetValue(c.ColumnName,dt.Rows[i][c]);
                }
                result.Add(model);
            }
            return result;
        } 
        #endregion
        #endregion
    }
}
