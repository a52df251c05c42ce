/*
 * Declares nine parameterless start page queries: five return ToolViewEntity lists and four return
 * URL strings.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService
{
    interface IStartPageService : IServiceBase
    {
        IList<ToolViewEntity> GetOtherTools();

        IList<ToolViewEntity> GetOftenTools();

        IList<ToolViewEntity> GetLastestUseTools();

        IList<ToolViewEntity> GetToolBoxTools();

        IList<ToolViewEntity> GetNotToolBoxTools();

        string GetFeedbackInfoUrl();

        string GetActivePicUrl();

        string GetActiveOrderUrl();

        string GetGGUrl();
    }
}
