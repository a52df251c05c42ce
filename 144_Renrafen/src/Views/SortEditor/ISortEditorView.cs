/*
 * Declares a picker of tool items for a shop. ShowAddView and ShowEditView both take the shop id,
 * the tools already chosen and the full tool list, and return one ToolItem; editing also takes
 * selectKey.
 */
using Renrafen.ToolBox.Common;

namespace Views.SortEditor
{
    /// <summary>
    /// The contract of ToolSelectionForm, as its callers use it.
    /// </summary>
    internal interface ISortEditorView : Renrafen.ToolBox.Common.IViewBase
    {
        App.OftenTools.ISortEditorPresenter Presenter { get; set; }
        ToolItems.ToolItem ShowAddView(int shopId, System.Collections.Generic.IList<ToolItems.ToolItem> selectedTools, System.Collections.Generic.IList<ToolItems.ToolItem> tools);
        ToolItems.ToolItem ShowEditView(int shopId, System.Collections.Generic.IList<ToolItems.ToolItem> selectedTools, System.Collections.Generic.IList<ToolItems.ToolItem> tools, string selectKey);
    }
}
