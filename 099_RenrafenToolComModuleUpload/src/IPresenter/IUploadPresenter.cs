using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    /// <summary>
    /// Raised through UploadEnd when an upload run finishes.
    /// </summary>
    public delegate void UploadEndEventHandler(UploadEndEventArgs e);
    public interface IUploadPresenter:ICommonPresenterBase
    {
         event UploadEndEventHandler UploadEnd;
        UserControl UploadView { get; }
        /// <summary>
        /// Starts an upload run, naming which upload service carries it out and the caption to
        /// show.
        /// </summary>
        void Start(string taskInfo, string uploadServiceName);
        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="batchEditTypeList">类型列表</param>
        void Start(IList<int> batchEditTypeList);

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="batchEditTypeList">类型列表</param>
        /// <param name="showMovePhoto">是否显示图片移动</param>
        void Start(IList<int> batchEditTypeList, bool showMovePhoto);

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="batchEditTypeList">类型列表</param>
        /// <param name="showMovePhoto">是否显示图片移动</param>
        /// <param name="sysIdList">店铺id</param>
        void Start(IList<int> batchEditTypeList,List<int> sysIdList, bool showMovePhoto);

        /// <summary>
        /// Runs the failed or stopped tasks again with the settings of the last run.
        /// </summary>
        void Reupload();
        /// <summary>
        /// 重上传
        /// </summary>
        /// <param name="batchEditTypeList">类型列表</param>
        /// <param name="showMovePhoto">是否显示图片移动</param>
        void Reupload(IList<int> batchEditTypeList, bool showMovePhoto);
     
        /// <summary>
        /// 重上传
        /// </summary>
        /// <param name="batchEditTypeList">类型列表</param>
        /// <param name="sysIdList">店铺id</param>
        /// <param name="showMovePhoto">是否显示图片移动</param>
        void Reupload(IList<int> batchEditTypeList,List<int> sysIdList, bool showMovePhoto);

        /// <summary>
        /// Stops the upload run in progress.
        /// </summary>
        void OnStop();
    }
}
