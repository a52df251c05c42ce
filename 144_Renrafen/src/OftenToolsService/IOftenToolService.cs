/*
 * Declares a service contract over IServiceBase for frequently used tools. Saving takes a
 * ToolItem, while delete and the moves take only a tool id string.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
                                                
namespace OftenToolsService {
    internal interface IOftenToolService : Renrafen.ToolBox.Common.IServiceBase {
        void SaveOftenTools(ToolItems.ToolItem tool);
        void DeleteOftenTools(string toolId);
        void MoveLeftOftenTool(string toolId);
        void MoveRightOftenTool(string toolId);
    }
}
