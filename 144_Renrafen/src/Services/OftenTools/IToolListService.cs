/*
 * Contract for fetching tool groups as ToolItem lists and several page addresses as plain strings.
 * It extends IServiceBase, so implementations are treated as services too.
 */
using Renrafen.ToolBox.Common;

namespace Services.OftenTools
{
    /// <summary>
    /// The contract of ToolListService, as its callers use it.
    /// </summary>
    internal interface IToolListService : Renrafen.ToolBox.Common.IServiceBase
    {
        System.Collections.Generic.IList<ToolItems.ToolItem> GetToolBoxTools();
        System.Collections.Generic.IList<ToolItems.ToolItem> GetNotToolBoxTools();
        System.Collections.Generic.IList<ToolItems.ToolItem> GetOftenTools();
        System.Collections.Generic.IList<ToolItems.ToolItem> GetLastestUseTools();
        string GetFeedbackInfoUrl();
        string GetActivePicUrl();
        string GetActiveOrderUrl();
        string GetGGUrl();
    }
}
