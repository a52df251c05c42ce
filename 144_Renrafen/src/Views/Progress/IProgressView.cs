using Renrafen.ToolBox.Common;

namespace Views.Progress
{
    /// <summary>
    /// The progress window of the tool base data update that ToolDataProgressPresenter drives.
    /// </summary>
    internal interface IProgressView : IViewBase
    {
        App.ToolDataLoading.IProgressPresenter Presenter { get; set; }

        void SetCurProgressInfo(string message, int typeIndex, int typeCount, int itemIndex, int itemCount, string caption);
    }
}
