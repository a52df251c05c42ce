using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 上传结果界面逻辑接口Presenter
    /// </summary>
    public interface IUploadResultPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 上传结果该界面实例
        /// </summary>
        UserControl UploadResultView { get; }

        /// <summary>
        /// 开始
        /// </summary>
        void Start();

        /// <summary>
        /// 重新上传
        /// </summary>
        void Reupload();

        /// <summary>
        /// 重新开始
        /// </summary>
        void Restart();

        /// <summary>
        /// 停止
        /// </summary>
        void OnStop();
    }
}
