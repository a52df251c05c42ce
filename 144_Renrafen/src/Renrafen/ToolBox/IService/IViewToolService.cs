/*
 * Declares detail lookups for one tool identified by its code string: the tool itself, its sorts
 * as a single string, and its product asks.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    interface IViewToolService : IServiceBase
    {
        ToolViewEntity GetToolByCode(string code);

        string GetToolSorts(string toolCode);

        IList<ProductAskViewEntity> GetProductAsks(string toolCode);
    }
}
