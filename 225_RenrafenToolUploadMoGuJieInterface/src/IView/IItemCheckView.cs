using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// ItemCheckView 的接口（成员取自实现类）
    /// </summary>
    public interface IItemCheckView : IViewBase
    {
        IItemCheckPresenter ItemCheckPresenter { get; set; }

        /// <summary>
        /// Arguments are passed straight to the progress bar, with max before min.
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);

        void SetProgress(int curValue, string progressInfo);

        /// <summary>
        /// Stops without asking, and does nothing while no presenter is set.
        /// </summary>
        void Stop();

        /// <summary>
        /// Disposes this control, so it must not be used afterwards.
        /// </summary>
        void CheckViewDispose();
    }
}
