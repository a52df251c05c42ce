using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IView.Shop
{
    /// <summary>
    /// Upload screen. Its presenter reports back through AfterUpload and AutoExcSateChange.
    /// </summary>
    interface IUploadOnlineView : IViewBase
    {
        /// <summary>
        /// The presenter is assigned by the caller after the view is built, so it is null until
        /// set.
        /// </summary>
        IUploadOnlinePresenter Presenter { get; set; }

        #region 上传后的回调
        /// <summary>
        /// 上传后的回调
        /// </summary>
        /// <param name="isSuc">true 成功，false 失败</param>
        /// <param name="errMsg"></param>
        void AfterUpload(bool isSuc, string errMsg);
        #endregion

        #region 一键代发设置状态变化时的回调
        /// <summary>
        /// 一键代发设置状态变化时的回调
        /// </summary>
        /// <param name="autoExcState">true 开，false 关</param>
        void AutoExcSateChange(bool autoExcState);
        #endregion
        #region 打开上传界面
        /// <summary>
        /// 打开上传界面
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="contentType"></param>
        void UploadOnline(int sysId, ContentTypeEnum contentType);
        #endregion
    }
}
