using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作者：the system-specific side of an engine run. Its timer drives the run: each tick
    /// (VtTimerTick) lets the engine carry out its next piece of work; the virtual methods are
    /// where a system's gatherer or uploader does what the steps can't say.
    /// </summary>
    public abstract class BaseOperater
    {
        /// <summary>
        /// 执行间隔（毫秒）
        /// </summary>
        private const int TimerInterval = 200;

        private int sysId;
        private BaseEngine engine;
        private Timer timer;

        protected BaseOperater(int sysId)
        {
            this.sysId = sysId;
        }

        /// <summary>
        /// 系统编号
        /// </summary>
        public int SysId
        {
            get { return sysId; }
        }

        /// <summary>
        /// 使用这个操作者的引擎
        /// </summary>
        internal BaseEngine Engine
        {
            get { return engine; }
            set { engine = value; }
        }

        #region===当前执行状态===

        /// <summary>
        /// 当前店铺编号（0 when the run is for a system, not a shop）
        /// </summary>
        protected int ShopId
        {
            get { return engine == null ? 0 : engine.ShopId; }
        }

        /// <summary>
        /// 当前内容类型
        /// </summary>
        protected ContentTypeEnum CurContentType
        {
            get { return engine == null ? default(ContentTypeEnum) : engine.ContentType; }
        }

        /// <summary>
        /// 当前步骤（null before the first step）
        /// </summary>
        protected BaseStep CurStep
        {
            get { return engine == null ? null : engine.CurStep; }
        }

        /// <summary>
        /// 当前操作（null between steps）
        /// </summary>
        protected BaseOperate CurOpe
        {
            get { return engine == null ? null : engine.CurOpe; }
        }

        #endregion

        #region===系统的特殊处理===

        /// <summary>
        /// 特殊采集：the gather of content marked Needspecialgather (none by default)
        /// </summary>
        protected internal virtual void GatherDataCustom(OperateContent content)
        {
        }

        /// <summary>
        /// 特殊上传：the upload of content marked Needspecialope; false when it did not succeed
        /// </summary>
        protected internal virtual bool UploadDataCustom(BaseOperate ope, OperateContent content)
        {
            return false;
        }

        /// <summary>
        /// 上传的值：what a fill operate types in (the operate's default value unless a system says
        /// otherwise)
        /// </summary>
        protected internal virtual object GetUploadValue(BaseOperate ope, OperateContent content)
        {
            return ope.DefaultValue;
        }

        /// <summary>
        /// 上传开始前：the data that is uploaded, its key and the operate mark
        /// </summary>
        public virtual void InitialUpload(EntityCustom uploadEntity, string uploadDataKey, int optId)
        {
        }

        /// <summary>
        /// 上传成功结束：called with the content type's data operate and the last step
        /// </summary>
        public virtual void SetUploadEnd(BaseDataOperate dataOpe, UploadStep curStep)
        {
        }

        /// <summary>
        /// 上传失败结束：called with the content type's data operate, the failure and the key
        /// (null when not known)
        /// </summary>
        public virtual void SetUploadEnd(BaseDataOperate dataOpe, DataOpeType dataOpeType, string failRs, string key)
        {
        }

        /// <summary>
        /// 定时执行：lets the engine carry out its next piece of work
        /// </summary>
        protected virtual void VtTimerTick()
        {
            if (engine != null)
            {
                engine.ExcNext();
            }
        }

        #endregion

        /// <summary>
        /// 上传完成：key is the uploaded record's key, the result (ExcRs) of the run's finish
        /// </summary>
        protected void FireUploadFinishEvent(string key)
        {
            if (engine != null)
            {
                engine.SetUploadKey(key);
            }
        }

        /// <summary>
        /// 步骤采集到的key：the value of the step's operate whose content is the key (Iskey);
        /// null, and a null content, when the step has none
        /// </summary>
        protected string GetGatherKey(BaseStep step, out OperateContent content)
        {
            content = null;
            if (step == null)
            {
                return null;
            }
            foreach (BaseOperate ope in step.Operates)
            {
                if (ope.Content != null && ope.Content.Iskey)
                {
                    content = ope.Content;
                    object value = step.TmpData[BaseEngine.GetValueName(ope)];
                    return value == null ? null : value.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// 开始定时执行（on the thread that starts the run: the ticks come on it）
        /// </summary>
        internal void StartTimer()
        {
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = TimerInterval;
                timer.Tick += new EventHandler(timer_Tick);
            }
            timer.Start();
        }

        internal void StopTimer()
        {
            if (timer != null)
            {
                timer.Stop();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                VtTimerTick();
            }
            catch (Exception ex)
            {
                if (engine != null && engine.InExc)
                {
                    engine.Fail(ex);
                }
                else
                {
                    Log.WriteLog(ex);
                }
            }
        }
    }
}
