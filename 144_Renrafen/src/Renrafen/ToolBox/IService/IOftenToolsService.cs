/*
 * Declares edits to the OftenTools set: saving takes a whole ToolViewEntity, while deleting and
 * moving left or right take only the tool code.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService
{
    interface IOftenToolsService : IServiceBase
    {
        void SaveOftenTools(ToolViewEntity tool);

        void DeleteOftenTools(string toolCode);

        void MoveLeftOftenTool(string toolCode);

        void MoveRightOftenTool(string toolCode);
    }
}
