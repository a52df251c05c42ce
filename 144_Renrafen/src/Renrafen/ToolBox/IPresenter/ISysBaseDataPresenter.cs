/*
 * Declares the system base data update: Start, OnFinish with a success flag and an error message,
 * and a background update handler.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISysBaseDataPresenter : IPresenterBase
    {
        void Start();
        void OnFinish(bool suc, string errMsg);
        void OnUpdateBackground();
    }
}
