using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool.Engine.DataOperate;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 采集引擎：runs a system's gather flow (sys_gatherStep, sys_gatherOperate); what it reads is
    /// in GatherData, and each step's values go to the content type's data operate when one is
    /// registered
    /// </summary>
    public class GatherEngine : BaseEngine
    {
        private GatherConditionDictionary conditions;

        public GatherEngine(BaseOperater operater)
            : base(operater)
        {
        }

        /// <summary>
        /// 采集系统的数据：in a new browser (WB), from the flow's first address
        /// </summary>
        /// <param name="sysId">系统编号（the engine's operater is that system's）</param>
        /// <param name="account">帐号（names the run; the flow's pages are the system's own）</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="conditions">采集条件</param>
        /// <param name="disposeWbWhenFinish">结束后释放浏览器</param>
        public void GatherBySys(int sysId, string account, ContentTypeEnum contentType, DataOpeType dataOpeType,
            GatherConditionDictionary conditions, bool disposeWbWhenFinish)
        {
            GatherBySys(sysId, account, contentType, dataOpeType, conditions, null, disposeWbWhenFinish);
        }

        /// <summary>
        /// 采集系统的数据：in a new browser (WB), from url
        /// </summary>
        public void GatherBySys(int sysId, string account, ContentTypeEnum contentType, DataOpeType dataOpeType,
            GatherConditionDictionary conditions, string url, bool disposeWbWhenFinish)
        {
            this.conditions = conditions;
            Start(new MyWebBrowser(), 0, contentType, dataOpeType, url, disposeWbWhenFinish);
        }

        /// <summary>
        /// 采集店铺的数据：in wb, from url
        /// </summary>
        public void Gather(MyWebBrowser wb, int shopId, ContentTypeEnum contentType, DataOpeType dataOpeType, string url, bool disposeWbWhenFinish)
        {
            this.conditions = null;
            Start(wb, shopId, contentType, dataOpeType, url, disposeWbWhenFinish);
        }

        protected override string StepTableName
        {
            get { return "sys_gatherStep"; }
        }

        protected override string OperateTableName
        {
            get { return "sys_gatherOperate"; }
        }

        protected override BaseStep NewStep()
        {
            return new GatherStep();
        }

        protected override BaseOperate NewOperate()
        {
            return new GatherOperate();
        }

        protected override bool IsSpecial(OperateContent content)
        {
            return content.Needspecialgather;
        }

        protected override bool ExcSpecialOperate(BaseOperate ope)
        {
            Operater.GatherDataCustom(ope.Content);
            return true;
        }

        /// <summary>
        /// The condition of the content's code, else the operate's default value.
        /// </summary>
        protected override object GetInputValue(BaseOperate ope)
        {
            object value;
            if (conditions != null && ope.Content != null && !string.IsNullOrEmpty(ope.Content.Code)
                && conditions.TryGetValue(ope.Content.Code, out value))
            {
                return value;
            }
            return ope.DefaultValue;
        }

        /// <summary>
        /// The step's values are handed to the data operate of the content type (with the
        /// step's key), when one is registered.
        /// </summary>
        protected override void OnStepEnd(BaseStep step)
        {
            if (step.TmpData.Fields.Count <= 0 || !DataOperateFactory.HasOperater(ContentType))
            {
                return;
            }
            OperateContent keyContent = null;
            string key = null;
            foreach (BaseOperate ope in step.Operates)
            {
                if (ope.Content != null && ope.Content.Iskey)
                {
                    keyContent = ope.Content;
                    key = step.TmpData.GetString(GetValueName(ope));
                    break;
                }
            }
            DataOperateFactory.GetDataOperate(ContentType).SaveGatherData(step.TmpData, ShopId, key, keyContent);
        }
    }
}
