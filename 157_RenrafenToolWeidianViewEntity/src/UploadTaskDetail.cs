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
    }
}
