/*
 * Declares a data-access contract over IDaoBase with a single lookup that takes a tool id string
 * and returns a list of Tool_rel entities.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
                                                
namespace App.Contracts.Tools {
    internal interface IRelatedToolDao : Renrafen.ToolBox.Common.IDaoBase {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_rel> GetRelTools(string toolId);
    }
}
