/*
 * Runs an upload through an UploaderEngine built for a platform code and reports its progress to
 * the view. Start asks the view to upload by id and type and returns the shared resultEntity.
 * OnUploadOnline builds a fresh engine, subscribes to its events and starts it. OnExcFinish copies
 * up to three values from the first gathered row into resultEntity and tells the view the outcome.
 * OnManualOpe and OnStopUpload act only on an engine that exists and is executing.
 */
#region 系统引用
using System;
using Renrafen.CommonUtil;
#endregion

#region 项目引用
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Engine;
#endregion

namespace App.Uploader.Presenters
{
    #region 定义上传在线订单窗口的槽 UploadPresenter
    /// <summary>
    /// One instance keeps one view, the most recently created engine, and a single result entity
    /// that every run writes into.
    /// </summary>
    class UploadPresenter : UploadEngine.IUploadPresenter, IPresenterBase
    {
        #region 私有变量
        /// <summary>
        /// 视图对象
        /// </summary>
        private OnlineUpload.IOnlineUploadView view = null;

        /// <summary>
        /// 上传引擎对象
        /// </summary>
        private UploaderEngine uploaderEngine = null;

        /// <summary>
        /// 实体对象，定义的是返回上传的1条数据。
        /// </summary>
        private EntityCustom resultEntity = null;
        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="view"></param>
        public UploadPresenter(OnlineUpload.IOnlineUploadView view)
        {
            this.view = view;
            this.view.Presenter = this;

            // Created once, so values from an earlier run remain unless a later run overwrites
            // them.
            this.resultEntity = new EntityCustom();
        }
        #endregion

        #region 方法 获取上传引擎 CreateUploaderEngine

        /// <summary>
        /// 获取上传引擎
        /// </summary>
        /// <param name="platformCode">平台代码</param>
        /// <returns></returns>
        private UploaderEngine CreateUploaderEngine(Int32 platformCode)
        {
            //初始化上传基础操作处理
            var lUploader = BaseOperaterFactory.UploaderFactory.GetBaseOperater(platformCode);
            // The platform code picks the base operator through the factory, and the engine wraps
            // it.
            UploaderEngine engine = new UploaderEngine(lUploader);

            return engine;

        }
        #endregion


        #region 实现接口方法 OnUploadOnline
        /// <summary>
        /// 上传数据到系统
        /// </summary>
        /// <param name="browser"></param>
        /// <param name="platformCode"></param>
        /// <param name="contentType"></param>
        public void OnUploadOnline(Renrafen.ToolBox.Engine.MyWebBrowser browser, Int32 platformCode, ContentTypeEnum contentType)
        {
            //写死。用于上传烽火订单
            EntityCustom lExEntity = new EntityCustom("OnlyUploadFH");
            // Every upload uses the fixed "OnlyUploadData" operation type and the "OnlyUploadFH"
            // extra entity, whatever the content type.
            DataOpeType dataOpeType = DataOpeTypeGetter.GetDataOpeTypeByCode("OnlyUploadData");

            // Each call replaces the engine field, so manual, stop and finish handling apply to
            // the newest engine only.
            this.uploaderEngine = this.CreateUploaderEngine(platformCode);
            this.uploaderEngine.AutoExcChanged += new AutoExcChangedEventHandler(this.OnAutoExcChanged);
            this.uploaderEngine.ExcFinish += new ExcFinishEventHandler(this.OnExcFinish);
            this.uploaderEngine.UploadOnlineBySys(browser, platformCode, contentType, dataOpeType, lExEntity,0); 
        }
        #endregion

        #region 实现接口方法 OnManualOpe
        /// <summary>
        /// 执行手工操作
        /// </summary>
        public void OnManualOpe()
        {
            //手动操作
            if(this.uploaderEngine != null && this.uploaderEngine.InExc)
            {
                // Ignored when no upload has started or the engine is no longer executing.
                this.uploaderEngine.TranToManualOperate();
            }
        }
        #endregion

        #region 实现接口方法 OnStopUpload

        /// <summary>
        /// 停止上传
        /// </summary>
        public void OnStopUpload()
        {
            if(this.uploaderEngine != null && this.uploaderEngine.InExc)
            {
                // Same guard as OnManualOpe, so stopping twice or before any upload does nothing.
                this.uploaderEngine.Stop();
            }
        }
        #endregion

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <returns></returns>
        public EntityCustom Start(ContentTypeEnum type, Int32 id)
        {
            // resultEntity is returned right after the view call. Its fields are set only when
            // OnExcFinish handles a successful run that gathered data.
            this.view.UploadOnline(id, type);

            return this.resultEntity;
        }
        #region 事件 OnExcFinish

        /// <summary>
        /// 执行结果响应引擎执行完成后事件
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="e"></param>
        void OnExcFinish(BaseEngine engine,ExcFinishEventArgs e)
        {            
            //关闭自动工具
            this.view.AutoExcSateChange(false);
            
            // This outcome reports false with no result type and returns before any gathered data
            // is copied.
            if (e.IsSuc && e.ExcRs == EngineResultType.Scuccess)
            {
                //退出相关方法
                this.view.AfterUpload(false, null);
                return;
            }

            //如果成功
            if(e.IsSuc)
            {
                //【1】取得回显数据
                UploaderEngine lUploaderEngine = this.uploaderEngine;
                // Reads the field, which points to the engine created by the latest
                // OnUploadOnline.
                if (lUploaderEngine != null)
                {
                    // Only the first table and its first row are used. Any other rows are ignored.
                    System.Data.DataSet lData = lUploaderEngine.GatherData;
                    if (lData.Tables.Count > 0)
                    {
                        System.Data.DataTable lTable = lData.Tables[0];
                        if (lTable.Rows.Count > 0)
                        {
                            // Column count decides which keys are set; a two-column row sets
                            // orderID and orderCode but leaves deliveryCode unchanged.
                            if (lTable.Columns.Count > 0)
                            {
                                this.resultEntity.SetValue("orderID", lTable.Rows[0][0].ToString());
                            }
                            if (lTable.Columns.Count > 1)
                            {
                                this.resultEntity.SetValue("orderCode", lTable.Rows[0][1].ToString());
                            }
                            if (lTable.Columns.Count > 2)
                            {
                                this.resultEntity.SetValue("deliveryCode", lTable.Rows[0][2].ToString());
                            }
                        }
                    }
                }
                
                //退出相关方法
                this.view.AfterUpload(true, null);
            }
            else
            {
                //退出相关方法
                this.view.AfterUpload(false, e.ExcRs);
            }
        }
        #endregion


        #region 事件 OnAutoExcChanged

        /// <summary>
        /// 引擎自动操作状态改变
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="oldState"></param>
        /// <param name="newState"></param>
        void OnAutoExcChanged(BaseEngine engine, Boolean oldState, Boolean newState)
        {
            //指示改变状态
            this.view.AutoExcSateChange(newState);
        }
        #endregion
    }
    #endregion
}
