using Renrafen.ToolBox.Common;

namespace Views.ProgressDialog
{
    /// <summary>
    /// The progress window of the system data update that UpdatePresenter drives.
    /// </summary>
    internal interface IProgressDialogView : IViewBase
    {
        Presenters.Finish.IFinishPresenter Presenter { get; set; }

        /// <summary>
        /// Shows the window with the given background picture.
        /// </summary>
        void InitialAndShowUseDialog(string imagePath);

        /// <summary>
        /// curType: 1 system data, 2 data that hangs on system data; curIndex counts from 1.
        /// </summary>
        void SetCurProgressInfo(string curTypeName, int loadedCount, int totalCount, int curIndex, int curType, string imagePath);

        void CloseView();
    }
}
