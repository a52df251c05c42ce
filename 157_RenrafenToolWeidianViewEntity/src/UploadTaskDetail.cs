/*
 * Maps one sp_uploadTaskDetail row, the upload of a single item to one shop, onto typed properties
 * backed by one EntityCustom holder. Properties read and write named columns in that holder,
 * converting on read through DataConvert, and the EntityCustom override exposes the same holder.
 * Sszgusername is the only property whose setter writes two columns.
 */
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 微店上传任务明细（表 sp_uploadTaskDetail）
    /// </summary>
    public class UploadTaskDetail : BaseEntity
    {
        /// <summary>
        /// 构造创建实体对象
        /// </summary>
        public UploadTaskDetail()
        {
            entityCus = new EntityCustom("sp_uploadTaskDetail");//指定表名
        }

        /// <summary>
        /// Set once in the constructor, so all properties and the EntityCustom override share this
        /// one instance.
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
        /// sysId：平台编号
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysId"]); }
            set { entityCus["sysId"] = value; }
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
        /// uploadEntityId：上传的宝贝编号（上传成功后为店铺中的宝贝编号）
        /// </summary>
        public string Uploadentityid
        {
            // Held as a string, unlike the int Id, Sysid and Shopid, so shop-side item codes are
            // not forced into a number.
            get { return DataConvert.ToString(entityCus["uploadEntityId"]); }
            set { entityCus["uploadEntityId"] = value; }
        }

        /// <summary>
        /// uploadentityname：宝贝名称
        /// </summary>
        public string Uploadentityname
        {
            get { return DataConvert.ToString(entityCus["uploadentityname"]); }
            set { entityCus["uploadentityname"] = value; }
        }

        /// <summary>
        /// uploadState：上传状态：0 未上传，1 成功，2 失败
        /// </summary>
        public int Uploadstate
        {
            // The setter stores any int unchanged, and nothing here limits it to the 0, 1 and 2
            // listed above.
            get { return DataConvert.ToInt(entityCus["uploadState"]); }
            set { entityCus["uploadState"] = value; }
        }

        /// <summary>
        /// uploadfailmsg：失败原因
        /// </summary>
        public string Uploadfailmsg
        {
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        /// <summary>
        /// sszgusername：工具箱用户名(同一列又名renrafenUserName，两个都写)
        /// </summary>
        public string Sszgusername
        {
            // Reads only the renrafenUserName key, so a value present only under sszgusername is
            // not returned here.
            get { return DataConvert.ToString(entityCus["renrafenUserName"]); }
            set
            {
                entityCus["sszgusername"] = value;
                entityCus["renrafenUserName"] = value;
            }
        }
    }
}
