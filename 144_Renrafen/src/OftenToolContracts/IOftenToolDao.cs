/*
 * Declares a data-access contract over IDaoBase for Tool_Often entities: a lookup by tool id,
 * neighbour lookups by sort index, and save, delete and move operations.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
                                                
namespace OftenToolContracts {
    internal interface IOftenToolDao : Renrafen.ToolBox.Common.IDaoBase {
        Renrafen.ToolBox.DbEntity.Tool_Often GetOftenTool(string toolId);
        /// <summary>
        /// Finds the neighbouring entries from an int sortIndex rather than from a tool id.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Tool_Often GetRightOftenTool(int sortIndex);
        Renrafen.ToolBox.DbEntity.Tool_Often GetLeftOftenTool(int sortIndex);
        void SaveOftenTools(Renrafen.ToolBox.DbEntity.Tool_Often tool);
        void DeleteOftenTools(Renrafen.ToolBox.DbEntity.Tool_Often tool);
        /// <summary>
        /// Each move takes both the tool and its neighbour as entities, which have the same type
        /// that GetLeftOftenTool and GetRightOftenTool return.
        /// </summary>
        void MoveLeftOftenTool(Renrafen.ToolBox.DbEntity.Tool_Often tool, Renrafen.ToolBox.DbEntity.Tool_Often leftTool);
        void MoveRightOftenTool(Renrafen.ToolBox.DbEntity.Tool_Often tool, Renrafen.ToolBox.DbEntity.Tool_Often rightTool);
    }
}
