/*
 * Maps rows of the dy_order table onto entities whose sender, receiver, product, money, state and
 * timing fields all live in one EntityCustom store keyed by column name.
 * TransDataTableToEntityList builds one entity per DataTable row by copying every column into a
 * fresh store. The typed properties convert the stored values through DataConvert on each read and
 * store the given value on each write. Clone gives the copy the result of cloning the store, and
 * ConnectValuesWithChar hands the stores of a list to ValuesConnectUtil to join one named field
 * into a string.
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
    /// table dy_order's entity
    /// Generared on 2015/8/13 10:31:12
    /// 
    /// 订单明细数据
    /// </summary>
    public class Dy_order : BaseEntity
    {
        /// <summary>
        /// Created with the table name; every property below indexes into this store, and the
        /// EntityCustom accessor returns it, so both paths see the same values.
        /// </summary>
        private EntityCustom entityCus = new EntityCustom("dy_order");

        public override EntityCustom EntityCustom
        {
            get
            {
                // Hands out the field itself, which is what lets TransDataTableToEntityList fill
                // the properties through SetValue.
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
                // Reads convert the value stored under "id" each time; nothing is cached on the
                // entity.
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }

        /// <summary>
        ///  Sendername
        /// </summary>
        public string Sendername
        {
            get
            {
                // All sender and receiver text fields follow this pattern: DataConvert.ToString on
                // read and a direct store on write, keyed by the lowercase column name.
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
        ///  Receivername
        /// </summary>
        public string Receivername
        {
            get
            {
                return DataConvert.ToString(entityCus["receivername"]);
            }
            set
            {
                entityCus["receivername"] = value;
            }
        }

        /// <summary>
        ///  Receivertel
        /// </summary>
        public string Receivertel
        {
            get
            {
                return DataConvert.ToString(entityCus["receivertel"]);
            }
            set
            {
                entityCus["receivertel"] = value;
            }
        }

        /// <summary>
        ///  Receiverarea
        /// </summary>
        public string Receiverarea
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverarea"]);
            }
            set
            {
                entityCus["receiverarea"] = value;
            }
        }

        /// <summary>
        ///  Receiveraddress
        /// </summary>
        public string Receiveraddress
        {
            get
            {
                return DataConvert.ToString(entityCus["receiveraddress"]);
            }
            set
            {
                entityCus["receiveraddress"] = value;
            }
        }

        /// <summary>
        ///  Receiverpostcode
        /// </summary>
        public string Receiverpostcode
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverpostcode"]);
            }
            set
            {
                entityCus["receiverpostcode"] = value;
            }
        }

        /// <summary>
        ///  Productname
        /// </summary>
        public string Productname
        {
            get
            {
                // Productname, Abbreviation and Sellpro are string fields read and written the
                // same way as the sender fields.
                return DataConvert.ToString(entityCus["productname"]);
            }
            set
            {
                entityCus["productname"] = value;
            }
        }

        /// <summary>
        ///  Orderprice
        /// </summary>
        public decimal Orderprice
        {
            get
            {
                // Orderprice and Collectmoney are decimals converted with DataConvert.ToDecimal;
                // no rounding or scale is applied in this class.
                return DataConvert.ToDecimal(entityCus["orderprice"]);
            }
            set
            {
                // The decimal is stored as given; conversion back happens only when the getter
                // runs.
                entityCus["orderprice"] = value;
            }
        }

        /// <summary>
        ///  Productcount
        /// </summary>
        public int Productcount
        {
            get
            {
                // Converted to int on read; this class applies no range check to the count.
                return DataConvert.ToInt(entityCus["productcount"]);
            }
            set
            {
                entityCus["productcount"] = value;
            }
        }

        /// <summary>
        ///  Abbreviation
        /// </summary>
        public string Abbreviation
        {
            get
            {
                return DataConvert.ToString(entityCus["abbreviation"]);
            }
            set
            {
                entityCus["abbreviation"] = value;
            }
        }

        /// <summary>
        ///  Sellpro
        /// </summary>
        public string Sellpro
        {
            get
            {
                return DataConvert.ToString(entityCus["sellpro"]);
            }
            set
            {
                entityCus["sellpro"] = value;
            }
        }

        /// <summary>
        ///  Ordercode
        /// </summary>
        public string Ordercode
        {
            get
            {
                return DataConvert.ToString(entityCus["ordercode"]);
            }
            set
            {
                entityCus["ordercode"] = value;
            }
        }

        /// <summary>
        ///  Collectmoney
        /// </summary>
        public decimal Collectmoney
        {
            get
            {
                // Read with DataConvert.ToDecimal, like Orderprice.
                return DataConvert.ToDecimal(entityCus["collectmoney"]);
            }
            set
            {
                entityCus["collectmoney"] = value;
            }
        }

        /// <summary>
        ///  Codcode
        /// </summary>
        public string Codcode
        {
            get
            {
                return DataConvert.ToString(entityCus["codcode"]);
            }
            set
            {
                entityCus["codcode"] = value;
            }
        }

        /// <summary>
        ///  Userdefine
        /// </summary>
        public string Userdefine
        {
            get
            {
                // Free string; this class enforces no format on it.
                return DataConvert.ToString(entityCus["userdefine"]);
            }
            set
            {
                entityCus["userdefine"] = value;
            }
        }

        /// <summary>
        ///  State
        /// </summary>
        public int State
        {
            get
            {
                // State is held as a plain int; this class gives no meaning to its values and does
                // not restrict them.
                return DataConvert.ToInt(entityCus["state"]);
            }
            set
            {
                entityCus["state"] = value;
            }
        }

        /// <summary>
        ///  Expresstemplateid
        /// </summary>
        public int Expresstemplateid
        {
            get
            {
                // Read as an int through DataConvert.ToInt, like the other integer fields.
                return DataConvert.ToInt(entityCus["expresstemplateid"]);
            }
            set
            {
                // Stores the template id as an int; nothing here checks that it matches an
                // existing template row.
                entityCus["expresstemplateid"] = value;
            }
        }

        /// <summary>
        ///  Waybillid
        /// </summary>
        public string Waybillid
        {
            get
            {
                // Waybillid is a string, unlike the int Id and Expresstemplateid fields.
                return DataConvert.ToString(entityCus["waybillid"]);
            }
            set
            {
                entityCus["waybillid"] = value;
            }
        }

        /// <summary>
        ///  Modifytime
        /// </summary>
        public DateTime Modifytime
        {
            get
            {
                // Modifytime and Printtime are converted with DataConvert.ToDateTime; the setters
                // store the DateTime passed in.
                return DataConvert.ToDateTime(entityCus["modifytime"]);
            }
            set
            {
                entityCus["modifytime"] = value;
            }
        }

        /// <summary>
        ///  Printtime
        /// </summary>
        public DateTime Printtime
        {
            get
            {
                // Printtime is a non-nullable DateTime, so a row with no print time still yields a
                // DateTime value, whichever one DataConvert.ToDateTime gives.
                return DataConvert.ToDateTime(entityCus["printtime"]);
            }
            set
            {
                entityCus["printtime"] = value;
            }
        }

        /// <summary>
        ///  AddState
        /// </summary>
        public bool AddState
        {
            get
            {
                // The key here is "AddState", capitalised unlike the other keys, so the matching
                // column must carry that name as EntityCustom compares keys.
                return DataConvert.ToBoolean(entityCus["AddState"]);
            }
            set
            {
                entityCus["AddState"] = value;
            }
        }

#endregion



        /// <summary>
        /// 复制当前实体
        /// </summary>
        /// <returns></returns>
        public Dy_order Clone()
        {
            Dy_order entity = new Dy_order();
            // Replaces the store the new entity's constructor made, so the copy holds what
            // entityCus.Clone returns instead of this entity's field instance.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_order> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null, so callers must allow for a null result.
            if (list == null || list.Count <= 0)
                return null;

            IList<EntityCustom> tmpList = new List<EntityCustom>();

            for (int i = 0; i < list.Count; i++)
            {
                // Stores are gathered in list order; a null element throws NullReferenceException.
                tmpList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// method:ConnectValuesWithChar
        /// why:拼凑字符串
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static string ConnectValuesWithChar(IList<Dy_order> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fills in ',' as the separator and delegates to the full overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// method:TransDataTableToEntityList
        /// why:把一个数据库表转为实体列表
        /// CreateTime:2015-8-13 10:31:12
        /// </summary>
        public static IList<Dy_order> TransDataTableToEntityList(DataTable dt)
        {
            IList<Dy_order> entityList = new List<Dy_order>();

            // Declared once, but a new Dy_order is assigned on each row, so no two list items
            // share a store.
            Dy_order entity = null;

            // Zero rows give an empty list; a null dt throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Dy_order();

                foreach (DataColumn column in dt.Columns)
                {
                    // Copies each column under its own name, so columns no property reads are kept
                    // too. Cell values, DBNull included, are stored as they are and only converted
                    // when a getter reads them.
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }

                entityList.Add(entity);
            }

            return entityList;
        }
    }
}
