/*
 * Maps one sp_uploadTaskDetail row, a single item inside an upload task, onto typed properties
 * backed by one EntityCustom store keyed by column name. Rows are loaded with
 * TransDataTableToEntityList and copied with Clone, and the ConnectValuesWithChar overloads join
 * one field across a list through ValuesConnectUtil. Uploadstate stays a plain int, and
 * UploadstateDisplay turns it into text by comparing it with UploadStateEnum's values, whose many
 * aliases share only four numbers. The user name setter writes two columns at once so that both
 * names hold the same value.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 上传任务明细表
    /// </summary>
    public class Sp_uploadTaskDetail : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public Sp_uploadTaskDetail()
        {
            entityCus = new EntityCustom("sp_uploadTaskDetail");//指定表名
        }

        /// <summary>
        /// Sole store for the row's column values; every typed property reads and writes it by a
        /// fixed column string.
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
            // The getter converts the stored entry through DataConvert; the setter writes the
            // value back under the same column string, and that string alone decides the column.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// del：删除标记（1为已删除）
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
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
        /// onlineKey：网店中的商品编号
        /// </summary>
        public string OnlineKey
        {
            get { return DataConvert.ToString(entityCus["onlineKey"]); }
            set { entityCus["onlineKey"] = value; }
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
        /// shopname：店铺名称
        /// </summary>
        public string Shopname
        {
            get { return DataConvert.ToString(entityCus["shopname"]); }
            set { entityCus["shopname"] = value; }
        }

        /// <summary>
        /// sszgusername：工具箱用户名(同一用户又记在renrafenUserName，重新开始和上传结果按它查，两个都写)
        /// </summary>
        public string Sszgusername
        {
            // The getter reads only sszgusername, so a record whose store holds renrafenUserName
            // alone is not read back through this property; Sp_waitDownloadItem falls back in that
            // case, but this class does not.
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set
            {
                entityCus["sszgusername"] = value;
                entityCus["renrafenUserName"] = value;
            }
        }

        /// <summary>
        /// sysId：系统（平台）编号
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// uploadEntityId：上传商品编号
        /// </summary>
        public int Uploadentityid
        {
            get { return DataConvert.ToInt(entityCus["uploadEntityId"]); }
            set { entityCus["uploadEntityId"] = value; }
        }

        /// <summary>
        /// uploadentityname：上传商品名称
        /// </summary>
        public string Uploadentityname
        {
            get { return DataConvert.ToString(entityCus["uploadentityname"]); }
            set { entityCus["uploadentityname"] = value; }
        }

        /// <summary>
        /// uploadfailmsg：上传失败信息
        /// </summary>
        public string Uploadfailmsg
        {
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        /// <summary>
        /// uploadState：上传状态
        /// </summary>
        public int Uploadstate
        {
            // Stored as a plain int rather than UploadStateEnum, so callers cast with (int) when
            // setting and comparing; UploadStateEnum.All (-1) is a query-only value and never
            // produces text in UploadstateDisplay.
            get { return DataConvert.ToInt(entityCus["uploadState"]); }
            set { entityCus["uploadState"] = value; }
        }

        /// <summary>
        /// uploadtype：上传类型
        /// </summary>
        public int Uploadtype
        {
            // Plain int whose named values are listed by Sp_uploadTask.UploadTypeEnum, 1 and 6.
            get { return DataConvert.ToInt(entityCus["uploadtype"]); }
            set { entityCus["uploadtype"] = value; }
        }

        /// <summary>
        /// uploadtypename：上传类型名称
        /// </summary>
        public string Uploadtypename
        {
            get { return DataConvert.ToString(entityCus["uploadtypename"]); }
            set { entityCus["uploadtypename"] = value; }
        }

        /// <summary>
        /// 上传状态的显示文字
        /// </summary>
        public string UploadstateDisplay
        {
            get
            {
                // Switches on the int, so the enum members must be cast; only one case per number
                // is allowed, and because aliases such as Ready, 上传完成 and Failure share the values
                // 0, 1 and 2, adding a case for an alias would not compile. Example: Uploadstate 2
                // returns 上传失败, while All (-1), 3 or any other number falls to the default.
                switch (this.Uploadstate)
                {
                    case (int)UploadStateEnum.Wait: return "等待上传";
                    case (int)UploadStateEnum.Success: return "上传完成";
                    case (int)UploadStateEnum.Fail: return "上传失败";
                    // Empty text, not null, so the value can be shown directly without a null
                    // check.
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// 上传状态（uploadstate列）
        /// </summary>
        public enum UploadStateEnum
        {
            /// <summary>
            /// 所有状态（只用于查询）
            /// </summary>
            All = -1,

            /// <summary>
            /// 等待上传
            /// </summary>
            Wait = 0,

            /// <summary>
            /// 上传成功
            /// </summary>
            Success = 1,

            /// <summary>
            /// 上传失败
            /// </summary>
            Fail = 2,

            /// <summary>
            /// 所有状态（同All）
            /// </summary>
            所有 = All,

            /// <summary>
            /// 等待上传（同Wait）
            /// </summary>
            等待上传 = Wait,

            /// <summary>
            /// 准备上传（同Wait）
            /// </summary>
            Ready = Wait,

            /// <summary>
            /// 待上传的（同Wait）
            /// </summary>
            Uploading = Wait,

            /// <summary>
            /// 上传完成（同Success）
            /// </summary>
            上传完成 = Success,

            /// <summary>
            /// 上传成功（同Success）
            /// </summary>
            SucceSss = Success,

            /// <summary>
            /// 上传成功（同Success）
            /// </summary>
            UploadSuccess = Success,

            /// <summary>
            /// 上传失败（同Fail）
            /// </summary>
            上传失败 = Fail,

            /// <summary>
            /// 上传失败（同Fail）
            /// </summary>
            Failure = Fail,

            /// <summary>
            /// 上传失败（同Fail）
            /// </summary>
            UploadFail = Fail,
        }

        /// <summary>
        /// 克隆获得一个新的对象实例
        /// </summary>
        /// <returns></returns>
        public Sp_uploadTaskDetail Clone()
        {
            Sp_uploadTaskDetail newEnt = new Sp_uploadTaskDetail();
            // Replaces the constructor's fresh store with a clone of this record's store, so the
            // copy starts from this row's values rather than empty.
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
        public static string ConnectValuesWithChar(IList<Sp_uploadTaskDetail> list, string fieldName, char connectChar, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string.
            if (list == null || list.Count <= 0) { return null; }
            IList<Renrafen.CommonUtil.EntityCustom> entList = new List<Renrafen.CommonUtil.EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Entities are unwrapped in list order because ValuesConnectUtil works only on
                // EntityCustom objects.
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
        public static string ConnectValuesWithChar(IList<Sp_uploadTaskDetail> list, string fieldName, Renrafen.CommonUtil.WrapCharType wrapCharType, bool trim)
        {
            // Same as the overload above with a comma separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 转换DataTable到实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sp_uploadTaskDetail> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_uploadTaskDetail> res = new List<Sp_uploadTaskDetail>();
            Sp_uploadTaskDetail ent = null;
            // No rows give an empty list; a null dt throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // One new entity per row, since reusing one would make every list entry the same
                // object.
                ent = new Sp_uploadTaskDetail();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Columns are stored by ColumnName as the DataRow holds them, DBNull.Value
                    // included; this bypasses the Sszgusername setter, so loading a row with only
                    // one of the two user name columns fills only that entry.
                    ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                res.Add(ent);
            }
            return res;
        }

    }
}
