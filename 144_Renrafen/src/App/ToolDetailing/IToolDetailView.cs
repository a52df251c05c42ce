/*
 * View contract that shows a ToolItem with a string and a ProfileRecord list, driven by
 * IToolSuggestPresenter.
 */
namespace App.ToolDetailing
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Profiles;

    internal interface IToolDetailView : IViewBase
    {
        ToolSuggestion.IToolSuggestPresenter Presenter { get; set; }
        void ShowTool(ToolItem p0, string p1, IList<ProfileRecord> p2);
    }
}
