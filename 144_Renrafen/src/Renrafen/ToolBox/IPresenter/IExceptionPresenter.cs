/*
 * Declares Start and OnConfirm; OnConfirm takes a send flag, the exception, and the user's
 * feedback text.
 */
using Renrafen.ToolBox.Common;
using System;

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IExceptionPresenter : IPresenterBase
    {
        void Start();
        void OnConfirm(bool sendErrMsg, Exception ex, string userFeedBack);

    }
}
