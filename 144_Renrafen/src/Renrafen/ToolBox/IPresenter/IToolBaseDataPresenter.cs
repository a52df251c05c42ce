/*
 * Declares the tool base data update on IPresenterBase: Start with the list of
 * ToolBaseDataTypeEnum to update, and OnFinish with a success flag and an error message.
 */
#region

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IToolBaseDataPresenter : IPresenterBase
    {
        void Start(IList<ToolBaseDataTypeEnum> listBaseDataType);
        void OnFinish(bool suc, string errMsg);
    }
}
