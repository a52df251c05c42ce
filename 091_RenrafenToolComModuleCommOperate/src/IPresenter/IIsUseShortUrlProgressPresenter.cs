/*
 * Declares a progress presenter with OnStop and two Start overloads, one of which takes a
 * string-to-string dictionary.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    public interface IIsUseShortUrlProgressPresenter : ICommonPresenterBase
    {
        void Start(IDictionary<string, string> userLoginWeiboInfoList);

        void OnStop();

        void Start();
    }
}
