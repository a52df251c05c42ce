using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace ToolQuerying
{
    /// <summary>
    /// Details of one tool for the tool detail page: the tool, its categories and the questions
    /// users asked about it.
    /// </summary>
    internal interface IToolQueryService : IServiceBase
    {
        ToolItems.ToolItem GetToolByCode(string code);

        /// <summary>
        /// The tool's category names, joined into one string.
        /// </summary>
        string GetToolSorts(string toolCode);

        IList<Profiles.ProfileRecord> GetProductAsks(string toolCode);
    }
}
