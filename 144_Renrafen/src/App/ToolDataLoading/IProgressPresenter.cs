/*
 * Presenter that starts over a list of ToolBaseDataTypeEnum values and receives a bool and a
 * string on finish.
 */
namespace App.ToolDataLoading
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;

    internal interface IProgressPresenter : IPresenterBase
    {
        void Start(IList<ToolBaseDataTypeEnum> p0);
        void OnFinish(bool p0, string p1);
    }
}
