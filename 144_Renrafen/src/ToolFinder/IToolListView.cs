/*
 * Declares the tool-finder list view: the presenter it is tied to, a call that receives the
 * author, tool and sort filter lists together with their selected beans, and a call that shows one
 * page of tool items given a page index and page size.
 */
using Renrafen.ToolBox.Common;

namespace ToolFinder
{
    /// <summary>
    /// The contract of FindToolPanel, as its callers use it.
    /// </summary>
    internal interface IToolListView : Renrafen.ToolBox.Common.IViewBase
    {
        App.ToolFinding.FindToolViewPresenter Presenter { get; set; }
        void InitialAndFindTool(System.Collections.Generic.IList<Renrafen.CommonUtil.Bean> authors, Renrafen.CommonUtil.Bean bAuthor, System.Collections.Generic.IList<Renrafen.CommonUtil.Bean> tools, Renrafen.CommonUtil.Bean bTool, Renrafen.CommonUtil.Bean uBeanSort);
        void DisPlayTools(System.Collections.Generic.IList<ToolItems.ToolItem> tools, int pageIndex, int pageSize);
    }
}
