/*
 * Maps one row of the upload task detail table onto typed properties. Every property reads and
 * writes a column value stored by name in an EntityCustom, converting on read through DataConvert.
 * The table name is fixed in the constructor, so each instance is bound to that table from
 * creation. BaseEntity consumers reach the column store through the EntityCustom override.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.DbEntity
{
    /// <summary>
    /// 蘑菇街上传任务明细（表 sp_uploadTaskDetail）：每个待上传商品一行，记录图片搬家和上传的状态
    /// </summary>
    public class UploadTaskDetail : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public UploadTaskDetail()
        {
            // Created before any property is touched; every getter and setter indexes into this
            // store.
            entityCus = new EntityCustom("sp_uploadTaskDetail");//指定表名
        }

        /// <summary>
        /// Holds all column values; the properties below keep no state of their own.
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
            // Getters convert the stored object with DataConvert rather than casting, so the
            // stored value need not already be an int.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// createtime：创建时间
        /// </summary>
        public DateTime Createtime
        {
            // createtime, moveState, moveFailMsg and remark are the columns added by the 1.00.01
            // script in UpdateDbSql. They are declared NULL there, so older rows may hold no value
            // for them.
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }

        /// <summary>
        /// renrafenUserName：工具箱用户名（任务明细按此列查询当前用户的任务）
        /// </summary>
        public string Sszgusername
        {
            // The property name differs from its column; the code reads and writes the key
            // renrafenUserName, and that key is the name that must match the table.
            get { return DataConvert.ToString(entityCus["renrafenUserName"]); }
            set { entityCus["renrafenUserName"] = value; }
        }

        /// <summary>
        /// sysId：目标系统编号（蘑菇街为20）
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
        }

        /// <summary>
        /// shopid：目标店铺编号
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// uploadEntityId：上传前为本地商品编号，上传成功后为蘑菇街商品编号
        /// </summary>
        public int Uploadentityid
        {
            // The same column holds two different ids depending on the upload outcome, so read it
            // together with Uploadstate.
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
        /// uploadState：上传状态（0 未上传，1 成功，2 失败）
        /// </summary>
        public int Uploadstate
        {
            get { return DataConvert.ToInt(entityCus["uploadState"]); }
            set { entityCus["uploadState"] = value; }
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
        /// uploadtype：上传类型
        /// </summary>
        public int Uploadtype
        {
            get { return DataConvert.ToInt(entityCus["uploadtype"]); }
            set { entityCus["uploadtype"] = value; }
        }

        /// <summary>
        /// moveState：图片搬家状态（0 等待，1 搬家中，2 部分失败，3 全部成功）
        /// </summary>
        public int MoveState
        {
            get { return DataConvert.ToInt(entityCus["moveState"]); }
            set { entityCus["moveState"] = value; }
        }

        /// <summary>
        /// moveFailMsg：图片搬家结果信息
        /// </summary>
        public string MoveFailMsg
        {
            get { return DataConvert.ToString(entityCus["moveFailMsg"]); }
            set { entityCus["moveFailMsg"] = value; }
        }

        /// <summary>
        /// remark：重复铺货的处理方式（"检测结果;处理方式"，如 覆盖上传 时带蘑菇街商品编号）
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }
    }
}
