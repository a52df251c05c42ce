/*
 * Runs an automated online application in a browser control and collects the values it produces
 * for the caller. Start asks the view to upload and returns the shared _gatherData entity at once,
 * before it holds any values. OnUploadOnline builds a new uploader engine for the system id,
 * subscribes to its auto-execution and finish events, and runs it against the browser. When the
 * engine finishes successfully, the first row of its gathered data set is copied into that same
 * entity. OnManualOpe and OnStopUpload act only while the current engine is executing.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using System.Data;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class UploadOnlinePresenter : IUploadOnlinePresenter
    {
        #region IUploadOnlinePresenter 成员

        private IUploadOnlineView _view = null;
        /// <summary>
        /// Engine of the most recent run. It is null until OnUploadOnline first runs and is
        /// replaced on every later call.
        /// </summary>
        private UploaderEngine _engineCanUse = null;
        /// <summary>
        /// Created once and reused across runs. Start returns this instance, and the finish handler
        /// writes AppKey, AppSecret and AwsSecret into it.
        /// </summary>
        private EntityCustom _gatherData = null;//收集数据


        public UploadOnlinePresenter(IUploadOnlineView view)
        {
            this._view = view;
            this._view.Presenter = this;

            this._gatherData = new EntityCustom();
        }

        /// <summary>
        /// Each call wraps a fresh operator from the uploader factory, so no engine state carries
        /// over from an earlier run.
        /// </summary>
        private UploaderEngine GetUploaderEngine(int sysId)
        {
            return new UploaderEngine(BaseOperaterFactory.UploaderFactory.GetBaseOperater(sysId));
        }

        public void OnUploadOnline(MyWebBrowser wb, int sysId, ContentTypeEnum contentType)
        {
            EntityCustom ecParam = new EntityCustom("sys_shop");


            DataOpeType dataOpeType = DataOpeTypeGetter.GetDataOpeTypeByCode("apply_api");


            // Handlers are attached only to the new engine, so the finish handler always reads
            // gathered data from the latest run.
            this._engineCanUse = this.GetUploaderEngine(sysId);
            this._engineCanUse.AutoExcChanged += new AutoExcChangedEventHandler(_engineCanUse_AutoExcChanged);
            this._engineCanUse.ExcFinish += new ExcFinishEventHandler(_engineCanUse_ExcFinish);


            this._engineCanUse.UploadOnlineBySys(wb, sysId, contentType, dataOpeType, ecParam, 0);

        }

        public void OnManualOpe()
        {
            // Both checks make the call a no-op before the first run and after the engine has
            // finished.
            if (this._engineCanUse != null && this._engineCanUse.InExc)
            {
                this._engineCanUse.TranToManualOperate();
            }
        }

        public void OnStopUpload()
        {
            if (this._engineCanUse != null && this._engineCanUse.InExc)
            {
                this._engineCanUse.Stop();

            }
        }

        #endregion

        #region IPowerPresenterBase 成员

        /// <summary>
        /// Returns before the upload completes; the entity is filled later by
        /// _engineCanUse_ExcFinish.
        /// </summary>
        public EntityCustom Start(ContentTypeEnum contenType, int sysId)
        {
            this._view.UploadOnline(sysId, contenType);

            return this._gatherData;
        }

        #endregion

        /// <summary>
        /// Auto-execution state is cleared first, then one of three outcomes is reported. A cancel
        /// reports failure with no message, any other success copies the gathered values and
        /// reports success, and a failure passes the engine's message on.
        /// </summary>
        private void _engineCanUse_ExcFinish(BaseEngine engine, ExcFinishEventArgs e)
        {
            this._view.AutoExcSateChange(false);


            // A user cancel arrives as IsSuc with this exact text, so it must be tested before the
            // plain IsSuc branch.
            if (e.IsSuc && e.ExcRs == "用户已取消操作")
            {
                this._view.AfterUpload(false, null);
            }
            else if (e.IsSuc)
            {
                UploaderEngine ue = this._engineCanUse;

                if (ue != null)
                {
                    DataSet gatherData = ue.GatherData;

                    // Only table 0, row 0 is read, by column position: 0 to AppKey, 1 to
                    // AppSecret, 2 to AwsSecret. A two-column row sets only the first two keys,
                    // and an earlier AwsSecret stays in the reused entity.
                    if (gatherData.Tables.Count > 0)
                    {

                        DataTable dtData = gatherData.Tables[0];
                        if (dtData.Rows.Count > 0)
                        {
                            if (dtData.Columns.Count > 0)
                            {
                                this._gatherData.SetValue("AppKey", dtData.Rows[0][0].ToString());
                            }
                            if (dtData.Columns.Count > 1)
                            {
                                this._gatherData.SetValue("AppSecret", dtData.Rows[0][1].ToString());
                            }
                            if (dtData.Columns.Count > 2)
                            {
                                this._gatherData.SetValue("AwsSecret", dtData.Rows[0][2].ToString());
                            }
                        }
                    }
                }

                this._view.AfterUpload(true, null);
            }
            else
            {
                this._view.AfterUpload(false, e.ExcRs);

            }


        }

        /// <summary>
        /// Only the new state is passed to the view; the previous state is ignored.
        /// </summary>
        private void _engineCanUse_AutoExcChanged(BaseEngine engine, bool lastAutoExc, bool currentAutoExc)
        {
            this._view.AutoExcSateChange(currentAutoExc);
        }
    }
}
