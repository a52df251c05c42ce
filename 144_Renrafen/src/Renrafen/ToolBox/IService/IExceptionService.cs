/*
 * Declares error reporting on IServiceBase: sending an exception with user feedback, plus the
 * latest used tool and all client tools as a string dictionary.
 */
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IService
{
    internal interface IExceptionService : IServiceBase
    {
        void SendErrorInfo(Exception ex, string userFeedBack);

        /// <returns>工具注册名</returns>
        string GetLatestUseTool();

        Dictionary<string, string> GetAllClientTool();
    }
}
