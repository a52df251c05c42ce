using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 上传Presenter接口
    /// </summary>
    interface IUploadOnlinePresenter : IPresenterBase
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="sysId"></param>
        /// <param name="contentType"></param>
        void OnUploadOnline(MyWebBrowser wb, int sysId, ContentTypeEnum contentType);

        /// <summary>
        /// 手动操作
        /// </summary>
        void OnManualOpe();

        /// <summary>
        /// 停止上传
        /// </summary>
        void OnStopUpload();

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="contenType"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        EntityCustom Start(ContentTypeEnum contenType, int sysId);
    }
}
