/*
 * Presenter that owns the find tool UserControl and is initialised with a sort order. It finds
 * tools by filters, order and an int, opens a tool by two strings and shows its detail by one.
 */
namespace App.ToolFinding
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.ViewEntity;

    internal interface FindToolViewPresenter : IPresenterBase
    {
        UserControl FindToolView { get; }
        void InitialFindToolView(ToolSortTypeEnum p0);
        void OnFindTool(IList<ToolFilter> p0, ToolSortTypeEnum p1, int p2);
        void OnOpenTool(string p0, string p1);
        void OnViewToolDetail(string p0);
    }
}
