/*
 * Contract for an export window that shows the entities to export, reports progress, toggles its
 * buttons and closes itself.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    public interface IExportView : IViewBase
    {
        IExportPresenter Presenter { get; set; }
        void ShowView(IList<ExportViewEntity> exportViewEntityList);
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
        /// <summary>
        /// Unlike the two-argument overload, which only moves the current value, this form also
        /// resets the maximum and the task text.
        /// </summary>
        void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo);
        void InitialProgressView(string taskInfo, int maxValue, int minValue);
        /// <summary>
        /// One flag enables or disables the buttons together.
        /// </summary>
        void SetBtnEnable(bool bEnable);
        void CloseForm();
    }
}
