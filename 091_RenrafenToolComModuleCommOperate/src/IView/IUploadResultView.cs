/*
 * Upload result page hosting a UserControl, with separate switches for the buttons, re-upload
 * enablement and visibility, restart visibility, and the Paipai flag.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IUploadResultView
    {
        IUploadResultPresenter Presenter { get; set; }

        void ShowView(UserControl uploadView);

        void SetBtnEnabled(bool enable);

        void ReUpload();

        void SetReuploadEnabled(bool enable);

        void SetReuploadVisible(bool visible);

        void SetRestartVisible(bool visible);

        void IsPaipaiChange(bool _isPaipai);
    }
}
