using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool.Engine.DataOperate;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 上传引擎：runs a system's upload flow (sys_uploadStep, sys_uploadOperate) in a browser,
    /// filling the page with the values the operater gives for the data uploaded; the content
    /// type's data operate (when registered) checks the data and keeps the result
    /// </summary>
    public class UploaderEngine : BaseEngine
    {
        private EntityCustom uploadEntity;
        private int optId;

        public UploaderEngine(BaseOperater operater)
            : base(operater)
        {
        }

        /// <summary>
        /// 上传数据到系统
        /// </summary>
        /// <param name="wb">浏览器</param>
        /// <param name="sysId">系统编号（the engine's operater is that system's）</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="uploadEntity">上传的数据</param>
        /// <param name="optId">操作标记</param>
        public void UploadOnlineBySys(MyWebBrowser wb, int sysId, ContentTypeEnum contentType, DataOpeType dataOpeType,
            EntityCustom uploadEntity, int optId)
        {
            this.uploadEntity = uploadEntity;
            this.optId = optId;
            Start(wb, 0, contentType, dataOpeType, null, false);
        }

        /// <summary>
        /// The data operate (when registered) checks the data and gives its key; the operater
        /// gets both.
        /// </summary>
        protected override void OnRunStart()
        {
            string key = null;
            if (DataOperateFactory.HasOperater(ContentType))
            {
                BaseDataOperate dataOpe = DataOperateFactory.GetDataOperate(ContentType);
                dataOpe.CheckUploadEntity(uploadEntity);
                key = dataOpe.GetKeyFromData(uploadEntity, ShopId);
            }
            Operater.InitialUpload(uploadEntity, key, optId);
        }

        protected override string StepTableName
        {
            get { return "sys_uploadStep"; }
        }

        protected override string OperateTableName
        {
            get { return "sys_uploadOperate"; }
        }

        protected override BaseStep NewStep()
        {
            return new UploadStep();
        }

        protected override BaseOperate NewOperate()
        {
            return new UploadOperate();
        }

        protected override bool IsSpecial(OperateContent content)
        {
            return content.Needspecialope;
        }

        protected override bool ExcSpecialOperate(BaseOperate ope)
        {
            return Operater.UploadDataCustom(ope, ope.Content);
        }

        /// <summary>
        /// The operater's value for the operate.
        /// </summary>
        protected override object GetInputValue(BaseOperate ope)
        {
            return Operater.GetUploadValue(ope, ope.Content);
        }

        /// <summary>
        /// The operater keeps the result through the content type's data operate: after the last
        /// step, or with the failure once a step has begun.
        /// </summary>
        protected override void OnRunEnd(bool isSuc, string failRs)
        {
            UploadStep step = CurStep as UploadStep;
            if (step == null || !DataOperateFactory.HasOperater(ContentType))
            {
                return;
            }
            BaseDataOperate dataOpe = DataOperateFactory.GetDataOperate(ContentType);
            if (isSuc)
            {
                Operater.SetUploadEnd(dataOpe, step);
            }
            else
            {
                Operater.SetUploadEnd(dataOpe, CurDataOpeType, failRs, null);
            }
        }
    }
}
