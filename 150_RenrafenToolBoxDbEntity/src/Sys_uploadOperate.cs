/*
 * Represents one row of the sys_uploadOperate table and keeps every column value in a single
 * EntityCustom keyed by column name. Each typed property reads its key and converts it through
 * DataConvert on every call. Each setter writes the value back under the same key without
 * converting it, so that holder is the only state. TransDataTableToEntityList builds fresh
 * instances from DataTable rows, Clone gives a new instance a copied holder, and
 * ConnectValuesWithChar passes the holders of a list to ValuesConnectUtil to join one column. The
 * only required order is constructing the instance, which is where the table name is fixed.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 上传操作表
    /// </summary>
    public class Sys_uploadOperate : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sys_uploadOperate()
        {
            // Every instance goes through this constructor, including the ones Clone and
            // TransDataTableToEntityList create, so each holder starts tied to sys_uploadOperate.
            entityCus = new EntityCustom("sys_uploadOperate");//指定表名
        }

        /// <summary>
        /// This is the single store for all column values, and every property reads it through the
        /// EntityCustom override. It is not readonly because Clone swaps a copied holder into the
        /// new instance after construction.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the live holder, not a copy. Values a caller writes through it show up at
            // once in the typed properties and in later ConnectValuesWithChar calls.
            get { return entityCus; }
        }

        /// <summary>
        /// maxcount
        /// </summary>
        public int Maxcount
        {
            // Nothing is cached, so every read looks up the key and converts it again. The
            // conversion is needed because rows loaded by TransDataTableToEntityList hold the raw
            // cell objects, such as DBNull.Value for empty cells, rather than ints.
            get { return DataConvert.ToInt(entityCus["maxcount"]); }
            // The setter stores the typed value as given under the same key. That key string is
            // the only link to the loaded column, since TransDataTableToEntityList stores each
            // value under DataColumn.ColumnName.
            set { entityCus["maxcount"] = value; }
        }

        /// <summary>
        /// gatheraccordingindex
        /// </summary>
        public bool Gatheraccordingindex
        {
            // Bool columns go through DataConvert.ToBoolean, so what a stored 1, 0 or DBNull.Value
            // reads back as is decided there, not in this class.
            get { return DataConvert.ToBoolean(entityCus["gatheraccordingindex"]); }
            set { entityCus["gatheraccordingindex"] = value; }
        }

        /// <summary>
        /// isexcrs
        /// </summary>
        public bool Isexcrs
        {
            get { return DataConvert.ToBoolean(entityCus["isexcrs"]); }
            set { entityCus["isexcrs"] = value; }
        }

        /// <summary>
        /// judgecondition
        /// </summary>
        public string Judgecondition
        {
            // String columns are read through DataConvert.ToString, while the setter stores
            // whatever string it is given, null included.
            get { return DataConvert.ToString(entityCus["judgecondition"]); }
            set { entityCus["judgecondition"] = value; }
        }

        /// <summary>
        /// isfinishwhensuc
        /// </summary>
        public bool Isfinishwhensuc
        {
            get { return DataConvert.ToBoolean(entityCus["isfinishwhensuc"]); }
            set { entityCus["isfinishwhensuc"] = value; }
        }

        /// <summary>
        /// isfinishwhenerr
        /// </summary>
        public bool Isfinishwhenerr
        {
            get { return DataConvert.ToBoolean(entityCus["isfinishwhenerr"]); }
            set { entityCus["isfinishwhenerr"] = value; }
        }

        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            // The keys id, sysid and parentopeid also appear in Sys_uploadStep, but they are
            // separate strings, so renaming one here leaves the other class unchanged.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// sysid
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// stepid
        /// </summary>
        public int Stepid
        {
            // Stored as a plain int, and nothing in this class checks it against an existing
            // Sys_uploadStep Id.
            get { return DataConvert.ToInt(entityCus["stepid"]); }
            set { entityCus["stepid"] = value; }
        }

        /// <summary>
        /// operatecontentid
        /// </summary>
        public int Operatecontentid
        {
            get { return DataConvert.ToInt(entityCus["operatecontentid"]); }
            set { entityCus["operatecontentid"] = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// indexnum
        /// </summary>
        public int Indexnum
        {
            get { return DataConvert.ToInt(entityCus["indexnum"]); }
            set { entityCus["indexnum"] = value; }
        }

        /// <summary>
        /// operatetype
        /// </summary>
        public int Operatetype
        {
            get { return DataConvert.ToInt(entityCus["operatetype"]); }
            set { entityCus["operatetype"] = value; }
        }

        /// <summary>
        /// manualchangeopestate
        /// </summary>
        public bool Manualchangeopestate
        {
            get { return DataConvert.ToBoolean(entityCus["manualchangeopestate"]); }
            set { entityCus["manualchangeopestate"] = value; }
        }

        /// <summary>
        /// frame
        /// </summary>
        public string Frame
        {
            get { return DataConvert.ToString(entityCus["frame"]); }
            set { entityCus["frame"] = value; }
        }

        /// <summary>
        /// cssselection
        /// </summary>
        public string Cssselection
        {
            get { return DataConvert.ToString(entityCus["cssselection"]); }
            set { entityCus["cssselection"] = value; }
        }

        /// <summary>
        /// defaultvalue
        /// </summary>
        public string Defaultvalue
        {
            get { return DataConvert.ToString(entityCus["defaultvalue"]); }
            set { entityCus["defaultvalue"] = value; }
        }

        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime Modifytime
        {
            // No setter in this class updates this column on its own, so it changes only when a
            // caller assigns it or a loaded row supplies it.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// del
        /// </summary>
        public int Del
        {
            // Typed int like the counters rather than bool like the flags around it, so callers
            // compare numbers here, not true or false.
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// gotootherstep
        /// </summary>
        public bool Gotootherstep
        {
            get { return DataConvert.ToBoolean(entityCus["gotootherstep"]); }
            set { entityCus["gotootherstep"] = value; }
        }

        /// <summary>
        /// uploaddatatype
        /// </summary>
        public int Uploaddatatype
        {
            get { return DataConvert.ToInt(entityCus["uploaddatatype"]); }
            set { entityCus["uploaddatatype"] = value; }
        }

        /// <summary>
        /// fixexist
        /// </summary>
        public bool Fixexist
        {
            get { return DataConvert.ToBoolean(entityCus["fixexist"]); }
            set { entityCus["fixexist"] = value; }
        }

        /// <summary>
        /// keyinselected
        /// </summary>
        public bool Keyinselected
        {
            get { return DataConvert.ToBoolean(entityCus["keyinselected"]); }
            set { entityCus["keyinselected"] = value; }
        }

        /// <summary>
        /// pos
        /// </summary>
        public int Pos
        {
            get { return DataConvert.ToInt(entityCus["pos"]); }
            set { entityCus["pos"] = value; }
        }

        /// <summary>
        /// property
        /// </summary>
        public string Property
        {
            get { return DataConvert.ToString(entityCus["property"]); }
            set { entityCus["property"] = value; }
        }

        /// <summary>
        /// prefix
        /// </summary>
        public string Prefix
        {
            get { return DataConvert.ToString(entityCus["prefix"]); }
            set { entityCus["prefix"] = value; }
        }

        /// <summary>
        /// suffix
        /// </summary>
        public string Suffix
        {
            get { return DataConvert.ToString(entityCus["suffix"]); }
            set { entityCus["suffix"] = value; }
        }

        /// <summary>
        /// parentopeid
        /// </summary>
        public int Parentopeid
        {
            get { return DataConvert.ToInt(entityCus["parentopeid"]); }
            set { entityCus["parentopeid"] = value; }
        }

        /// <summary>
        /// deselementpos
        /// </summary>
        public int Deselementpos
        {
            get { return DataConvert.ToInt(entityCus["deselementpos"]); }
            set { entityCus["deselementpos"] = value; }
        }

        /// <summary>
        /// finishfollowbrother
        /// </summary>
        public int Finishfollowbrother
        {
            // Typed int although most neighbouring columns are bool, so assigning it needs a
            // number, not a bool.
            get { return DataConvert.ToInt(entityCus["finishfollowbrother"]); }
            set { entityCus["finishfollowbrother"] = value; }
        }

        /// <summary>
        /// gatherfromparent
        /// </summary>
        public bool Gatherfromparent
        {
            get { return DataConvert.ToBoolean(entityCus["gatherfromparent"]); }
            set { entityCus["gatherfromparent"] = value; }
        }

        /// <summary>
        /// parentlevels
        /// </summary>
        public int Parentlevels
        {
            get { return DataConvert.ToInt(entityCus["parentlevels"]); }
            set { entityCus["parentlevels"] = value; }
        }

        /// <summary>
        /// waittoexcother
        /// </summary>
        public bool Waittoexcother
        {
            get { return DataConvert.ToBoolean(entityCus["waittoexcother"]); }
            set { entityCus["waittoexcother"] = value; }
        }

        /// <summary>
        /// custompos
        /// </summary>
        public int Custompos
        {
            get { return DataConvert.ToInt(entityCus["custompos"]); }
            set { entityCus["custompos"] = value; }
        }

        /// <summary>
        /// customerrinfo
        /// </summary>
        public string Customerrinfo
        {
            get { return DataConvert.ToString(entityCus["customerrinfo"]); }
            set { entityCus["customerrinfo"] = value; }
        }

        /// <summary>
        /// needreplacepro
        /// </summary>
        public bool Needreplacepro
        {
            get { return DataConvert.ToBoolean(entityCus["needreplacepro"]); }
            set { entityCus["needreplacepro"] = value; }
        }

        /// <summary>
        /// replaceproname
        /// </summary>
        public string Replaceproname
        {
            get { return DataConvert.ToString(entityCus["replaceproname"]); }
            set { entityCus["replaceproname"] = value; }
        }

        /// <summary>
        /// replaceprotext
        /// </summary>
        public string Replaceprotext
        {
            get { return DataConvert.ToString(entityCus["replaceprotext"]); }
            set { entityCus["replaceprotext"] = value; }
        }

        /// <summary>
        /// needreplaceevent
        /// </summary>
        public bool Needreplaceevent
        {
            get { return DataConvert.ToBoolean(entityCus["needreplaceevent"]); }
            set { entityCus["needreplaceevent"] = value; }
        }

        /// <summary>
        /// replaceeventname
        /// </summary>
        public string Replaceeventname
        {
            get { return DataConvert.ToString(entityCus["replaceeventname"]); }
            set { entityCus["replaceeventname"] = value; }
        }

        /// <summary>
        /// replaceeventmethod
        /// </summary>
        public string Replaceeventmethod
        {
            get { return DataConvert.ToString(entityCus["replaceeventmethod"]); }
            set { entityCus["replaceeventmethod"] = value; }
        }

        /// <summary>
        /// keytype
        /// </summary>
        public int Keytype
        {
            get { return DataConvert.ToInt(entityCus["keytype"]); }
            set { entityCus["keytype"] = value; }
        }

        /// <summary>
        /// keycustom
        /// </summary>
        public string Keycustom
        {
            get { return DataConvert.ToString(entityCus["keycustom"]); }
            set { entityCus["keycustom"] = value; }
        }

        /// <summary>
        /// gatherwithregular
        /// </summary>
        public bool Gatherwithregular
        {
            get { return DataConvert.ToBoolean(entityCus["gatherwithregular"]); }
            set { entityCus["gatherwithregular"] = value; }
        }

        /// <summary>
        /// groupindex
        /// </summary>
        public int Groupindex
        {
            get { return DataConvert.ToInt(entityCus["groupindex"]); }
            set { entityCus["groupindex"] = value; }
        }

        /// <summary>
        /// inonetrwithope
        /// </summary>
        public int Inonetrwithope
        {
            get { return DataConvert.ToInt(entityCus["inonetrwithope"]); }
            set { entityCus["inonetrwithope"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sys_uploadOperate Clone()
        {
            // Going through the constructor creates a holder that the next line throws away. The
            // new instance ends up with whatever EntityCustom.Clone returns, so how deep the copy
            // is depends on that method.
            Sys_uploadOperate newEnt = new Sys_uploadOperate();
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
        public static string ConnectValuesWithChar(IList<Sys_uploadOperate> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null list and an empty list both return null rather than an empty string. A null
            // element inside a non-empty list is not skipped and throws NullReferenceException at
            // the EntityCustom read below.
            if (list == null || list.Count <= 0) { return null; }
            // Only the holders are passed on, in list order, so the joined values come out in the
            // same order as the entities.
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entList.Add(list[i].EntityCustom);
            }
            // fieldName is passed on unchanged, and the holders know their values only under
            // column keys such as "maxcount", not under property names such as "Maxcount".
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
        public static string ConnectValuesWithChar(IList<Sys_uploadOperate> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma. For example, three entities holding 1, 2 and 3 under
            // the key are joined with ',' between them, wrapped and trimmed as the caller's
            // arguments say.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_uploadOperate> TransDataTableToEntityList(DataTable dt)
        {
            // Always returns a list, which is empty for a table with no rows, unlike
            // ConnectValuesWithChar, which returns null on empty input. A null dt throws at
            // dt.Rows.
            IList<Sys_uploadOperate> res = new List<Sys_uploadOperate>();
            Sys_uploadOperate ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh entity is made for each row, so every list element is its own object
                // even though ent is declared outside the loop.
                ent = new Sys_uploadOperate();
                // Every column is copied, including ones with no typed property, which stay
                // reachable through EntityCustom. For example, 2 rows and 3 columns make 6
                // SetValue calls and return 2 entities in row order.
                foreach (DataColumn dc in dt.Columns)
                {
                    // Cells go in raw, DBNull.Value included, and are converted only when a
                    // property getter reads them.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
