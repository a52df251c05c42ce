/*
 * Presenter contract for often-used tools: add and edit return a ToolItem, delete and left or
 * right moves take a string, and search returns a list.
 */
namespace App.OftenTools
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;

    internal interface ISortEditorPresenter : IPresenterBase
    {
        ToolItem AddOftenTool(int p0);
        IList<ToolItem> SearchToolsByKeys(string p0);
        ToolItem EditOftenTool(int p0, string p1);
        void DelOftenTool(string p0);
        void MoveLeftOftenTool(string p0);
        void MoveRightOftenTool(string p0);
    }
}
