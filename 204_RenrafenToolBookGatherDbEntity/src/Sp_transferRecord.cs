/*
 * Represents one row of the "sp_transferRecord" table, which logs the moving of an item from a
 * source platform, category and item to a target system, shop, category and item. As in the other
 * entities, every column value lives in a private EntityCustom store. The typed properties convert
 * values on read through DataConvert and write raw values back. TransDetailType is the one
 * property that converts an enum to and from its stored int, using the nested TransDetailTypeEnum.
 * The static helpers load a list of records from a DataTable, or join one field across a list
 * through ValuesConnectUtil. Clone copies the store into a new record.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 产品转移记录表
    /// </summary>
    public class Sp_transferRecord : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_transferRecord()
        {
            // The store carries the table name "sp_transferRecord" and starts with no values.
            entityCus = new EntityCustom("sp_transferRecord");//指定表名
        }

        /// <summary>
        /// All column values, including the enum's int, are kept in this one store. The class has
        /// no other state.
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
        /// integrity：数据是否完整（1为完整）
        /// </summary>
        public int Integrity
        {
            // The value is kept as an int. Going by its existing description, 1 marks a complete
            // record, so checks should compare against that number rather than any non-zero value.
            get { return DataConvert.ToInt(entityCus["integrity"]); }
            set { entityCus["integrity"] = value; }
        }

        /// <summary>
        /// modifyinfo：需修改的信息
        /// </summary>
        public string Modifyinfo
        {
            get { return DataConvert.ToString(entityCus["modifyinfo"]); }
            set { entityCus["modifyinfo"] = value; }
        }

        /// <summary>
        /// modifytime：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            // Every read converts the stored value with DataConvert.ToDateTime. Writes store the
            // DateTime as given.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// renrafenUserName：工具箱用户名
        /// </summary>
        public string RenrafenUserName
        {
            get { return DataConvert.ToString(entityCus["renrafenUserName"]); }
            set { entityCus["renrafenUserName"] = value; }
        }

        /// <summary>
        /// sourceItemId：源商品编号
        /// </summary>
        public int Sourceitemid
        {
            get { return DataConvert.ToInt(entityCus["sourceItemId"]); }
            set { entityCus["sourceItemId"] = value; }
        }

        /// <summary>
        /// sourceItemName：源商品名称
        /// </summary>
        public string Sourceitemname
        {
            get { return DataConvert.ToString(entityCus["sourceItemName"]); }
            set { entityCus["sourceItemName"] = value; }
        }

        /// <summary>
        /// sourceitemshowurl：源商品展示地址
        /// </summary>
        public string Sourceitemshowurl
        {
            get { return DataConvert.ToString(entityCus["sourceitemshowurl"]); }
            set { entityCus["sourceitemshowurl"] = value; }
        }

        /// <summary>
        /// sourcesortid：源类目编号
        /// </summary>
        public int Sourcesortid
        {
            get { return DataConvert.ToInt(entityCus["sourcesortid"]); }
            set { entityCus["sourcesortid"] = value; }
        }

        /// <summary>
        /// sourcesortname：源类目名称
        /// </summary>
        public string Sourcesortname
        {
            get { return DataConvert.ToString(entityCus["sourcesortname"]); }
            set { entityCus["sourcesortname"] = value; }
        }

        /// <summary>
        /// targetItemId：目标商品编号
        /// </summary>
        public int Targetitemid
        {
            // The target item id is kept in the same store as the source ids. Reading it before
            // anything was written depends on what DataConvert.ToInt returns for a missing value.
            get { return DataConvert.ToInt(entityCus["targetItemId"]); }
            set { entityCus["targetItemId"] = value; }
        }

        /// <summary>
        /// targetshopid：目标店铺编号
        /// </summary>
        public int Targetshopid
        {
            get { return DataConvert.ToInt(entityCus["targetshopid"]); }
            set { entityCus["targetshopid"] = value; }
        }

        /// <summary>
        /// targetshopsortid：目标店铺分类编号
        /// </summary>
        public int Targetshopsortid
        {
            get { return DataConvert.ToInt(entityCus["targetshopsortid"]); }
            set { entityCus["targetshopsortid"] = value; }
        }

        /// <summary>
        /// targetShopSortName：目标店铺分类名称
        /// </summary>
        public string Targetshopsortname
        {
            get { return DataConvert.ToString(entityCus["targetShopSortName"]); }
            set { entityCus["targetShopSortName"] = value; }
        }

        /// <summary>
        /// targetSortId：目标类目编号
        /// </summary>
        public int Targetsortid
        {
            get { return DataConvert.ToInt(entityCus["targetSortId"]); }
            set { entityCus["targetSortId"] = value; }
        }

        /// <summary>
        /// targetsortname：目标类目名称
        /// </summary>
        public string Targetsortname
        {
            get { return DataConvert.ToString(entityCus["targetsortname"]); }
            set { entityCus["targetsortname"] = value; }
        }

        /// <summary>
        /// targetsysId：目标系统编号
        /// </summary>
        public int Targetsysid
        {
            get { return DataConvert.ToInt(entityCus["targetsysId"]); }
            set { entityCus["targetsysId"] = value; }
        }

        /// <summary>
        /// transDetailType：转移类型（成员名即处理该类转移的服务的注册名）
        /// </summary>
        public TransDetailTypeEnum TransDetailType
        {
            // The stored int is cast straight to the enum. C# allows any int here, so a stored 11
            // comes back as an unnamed TransDetailTypeEnum value rather than failing. Code that
            // switches on the result needs a default branch.
            get { return (TransDetailTypeEnum)DataConvert.ToInt(entityCus["transDetailType"]); }
            // The enum is stored as its int value. For example, TaobaoToPaipai is written as 2
            // under "transDetailType", and the getter turns 2 back into TaobaoToPaipai.
            set { entityCus["transDetailType"] = (int)value; }
        }

        /// <summary>
        /// 转移类型
        /// </summary>
        public enum TransDetailTypeEnum
        {
            /// <summary>
            /// 新建
            /// </summary>
            New = 0,

            /// <summary>
            /// 淘宝到淘宝
            /// </summary>
            TaobaoToTaobao = 1,

            /// <summary>
            /// 淘宝到拍拍
            /// </summary>
            TaobaoToPaipai = 2,

            /// <summary>
            /// 拍拍到淘宝
            /// </summary>
            PaipaiToTaobao = 3,

            /// <summary>
            /// 拍拍到拍拍
            /// </summary>
            PaipaiToPaipai = 4,

            /// <summary>
            /// 京东到拍拍
            /// </summary>
            JingdongToPaipai = 5,

            /// <summary>
            /// 京东到拍拍（新）
            /// </summary>
            JingDongToPaiPai = 6,

            /// <summary>
            /// 其他平台到拍拍
            /// </summary>
            Other2Paipai = 7,

            /// <summary>
            /// 淘宝到阿里巴巴
            /// </summary>
            Taobao2Alibaba = 8,

            /// <summary>
            /// 其他平台到淘宝
            /// </summary>
            TAOBAO = 9,

            /// <summary>
            /// 料花花商品
            /// </summary>
            料花花商品 = 10,
        }

        /// <summary>
        /// sszgusername：用户名
        /// </summary>
        public string Sszgusername
        {
            // The "sszgusername" key is stored separately from "renrafenUserName", so the two
            // user-name properties never overwrite each other.
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_transferRecord Clone()
        {
            Sp_transferRecord newEnt = new Sp_transferRecord();
            // Only the store is copied into the new record, and the class has no other state to
            // copy.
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
        public static string ConnectValuesWithChar(IList<Sp_transferRecord> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // An empty or null list returns null before any store is collected.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // The stores keep the order of the input list. For two records, entList holds the
                // first record's store and then the second's.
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
        public static string ConnectValuesWithChar(IList<Sp_transferRecord> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // This overload passes a comma as the separator to the five-argument version.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_transferRecord> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_transferRecord> res = new List<Sp_transferRecord>();
            Sp_transferRecord ent = null;
            // One record is created per row. A table with 0 rows returns an empty list, and a null
            // table throws NullReferenceException at dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ent = new Sp_transferRecord();
                foreach (DataColumn dc in dt.Columns)
                {
                    // The enum column arrives as whatever object the DataTable holds. It is
                    // converted only later, when TransDetailType is read.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            // The list holds new instances only. Changing them does not touch the DataTable.
            return res;
        }

    }
}
